/*
 * Shows a "click to continue" prompt only after a minimum delay, then resumes the game and runs a
 * callback when clicked. Awake hides the tip and arms the countdown, Start may pause the game
 * through the guide system, Update shows the tip once the countdown runs out, and OnClick accepts
 * a click only while the tip is visible.
 */
using System.Collections;
using System.Collections.Generic;
using cs;
using GCGame;
using GCGame.Table;
using UnityEngine;

public class ClickContinueGame : MonoBehaviour
{
    [Tooltip("至少显示多少秒才响应点击，要大于0")]
    public float Duration = 2.0f;
    [Tooltip("点击继续的文字")]
    public GameObject ClickTip;
    [HideInInspector]
    public bool NeedPause = true;

    [HideInInspector]
    public Callback ClickToContinue;

    float _countdown = 0.0f;

    void Awake()
    {
        // Any Duration of 0 or less is replaced with 1 second, so the countdown always lasts a
        // positive time.
        if (Duration <= 0)
        {
            Duration = 1.0f;
        }

        if (ClickTip != null)
        {
            ClickTip.SetActive(false);
        }

        _countdown = Duration;
    }

    IEnumerator Start()
    {
        // The pause is applied after a short wait, and only when the game root is initialised and
        // NeedPause is set.
        yield return new WaitForSeconds(0.2f);

        if (CGameRoot.hasInit && NeedPause)
        {
            GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
            if (gs != null)
            {
                gs.PauseGame(true);
            }
        }
    }


    void Update()
    {
        // Unscaled time keeps the countdown running even while Time.timeScale is 0.
        _countdown -= Time.unscaledDeltaTime;
        if(_countdown > 0)
        {
            return;
        }

        if (ClickTip != null)
        {
            ClickTip.SetActive(true);
        }
    }

    public void OnClick()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        // The tip is turned on only after the countdown ends, so this check is what enforces
        // Duration on clicks.
        if(!ClickTip.activeInHierarchy)
        {
            return;
        }

        // This repeats the condition from Start, so only a prompt that paused the game unpauses
        // it, before ClickToContinue runs.
        if (CGameRoot.hasInit && NeedPause)
        {
            GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
            if (gs != null)
            {
                gs.PauseGame(false);
            }
        }

        if (ClickToContinue != null)
        {
            ClickToContinue();
        }
    }

}
