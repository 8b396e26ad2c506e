// Stand-in for an animated panel's clip events (the clips are art, and the engine stand-in plays none):
// each of the object's AnimationMessagers (a clip event reaches them all) sends step 0, the intro's end,
// once the object has shown for IntroSeconds (not where HasIntro is off), and step 1, the outro's end,
// each time the object's Animator has its "next" trigger set, once a state played on it has run its
// length, and, where OutroFollowsIntro is set, right after step 0 while the Animator's speed is not 0.
using UnityEngine;

public class ClipEvents : MonoBehaviour
{
    static readonly int Next = Animator.StringToHash("next");

    public float IntroSeconds = 0.5f;
    public bool HasIntro = true;
    public bool OutroFollowsIntro;

    float shown;
    bool introSent;
    bool stateEnded;

    void OnEnable()
    {
        shown = 0f;
        introSent = false;
    }

    // Unscaled: a result panel shows while the battle is paused.
    void Update()
    {
        Animator animator = GetComponent<Animator>();
        shown += Time.unscaledDeltaTime;
        if (HasIntro && !introSent && shown >= IntroSeconds)
        {
            introSent = true;
            Send(0);
            if (OutroFollowsIntro && animator.speed != 0f)
                Send(1);
        }
        if (animator != null && animator.GetBool(Next))
        {
            animator.SetBool(Next, false);
            Send(1);
        }
        // The stand-in's states last one second at the Animator's speed; the end is sent once for each play.
        if (animator != null)
        {
            AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
            bool ended = state.nameHash != 0 && state.normalizedTime >= 1f;
            if (ended && !stateEnded)
                Send(1);
            stateEnded = ended;
        }
    }

    void Send(int step)
    {
        foreach (AnimationMessager messager in GetComponents<AnimationMessager>())
            messager.SendAnimationMessage(step);
    }
}
