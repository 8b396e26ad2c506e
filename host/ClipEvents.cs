// Stand-in for an animated panel's clip events (the clips are art, and the engine stand-in plays none):
// the object's AnimationMessager sends step 0, the intro's end, once the object has shown for IntroSeconds,
// and step 1, the outro's end, each time the object's Animator has its "next" trigger set.
using UnityEngine;

public class ClipEvents : MonoBehaviour
{
    static readonly int Next = Animator.StringToHash("next");

    public float IntroSeconds = 0.5f;

    float shown;
    bool introSent;

    void OnEnable()
    {
        shown = 0f;
        introSent = false;
    }

    // Unscaled: a result panel shows while the battle is paused.
    void Update()
    {
        AnimationMessager messager = GetComponent<AnimationMessager>();
        shown += Time.unscaledDeltaTime;
        if (!introSent && shown >= IntroSeconds)
        {
            introSent = true;
            messager.SendAnimationMessage(0);
        }
        Animator animator = GetComponent<Animator>();
        if (animator != null && animator.GetBool(Next))
        {
            animator.SetBool(Next, false);
            messager.SendAnimationMessage(1);
        }
    }
}
