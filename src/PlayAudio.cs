/*
 * Plays the effect sound of the chosen type once, either each time the object is enabled or on
 * each click, depending on trigger.
 */
using UnityEngine;
/// <summary>
/// 点击或激活播放指定的音效或音乐
/// </summary>
public class PlayAudio : MonoBehaviour {

    public enum Trigger
    {
        OnEnable,
        OnClick
    }

    public ClipType type;
    public Trigger trigger;

    void OnEnable()
    {
        if (trigger == Trigger.OnEnable)
        {
            AudioManager.instance.PlayEffectSoundByType(type, false, 0);
        }
    }

    void OnClick()
    {
        // OnClick arrives as a message, which can reach a disabled component, so this check keeps
        // a disabled component silent.
        if (!enabled) return;
        if(trigger == Trigger.OnClick)
        {
            AudioManager.instance.PlayEffectSoundByType(type, false, 0);
        }
    }
}
