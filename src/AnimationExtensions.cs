/*
 * Coroutine extensions on Animation that drive a clip by hand instead of letting it advance by
 * itself. Elapsed time comes from Time.realtimeSinceStartup, which Time.timeScale does not scale.
 * Each frame, a method adds the wall-clock delta, sets the clip state's normalizedTime, forces a
 * Sample and then waits for the end of the frame. When the loop ends, one more frame passes before
 * the optional callback runs. Play runs forward and restarts looping clips, while
 * ReverseNonTimeScale runs the clip once from its end to its start. Nothing happens unless the
 * returned enumerator is run with StartCoroutine.
 */
using COMMON;
using System.Collections;
using UnityEngine;

public static class AnimationExtensions
{
    /// <summary>
    /// 播放一个动画片断，Delegate用来通知片断播放完毕
    /// </summary>
    /// <param name="animation"></param>
    /// <param name="clipName"></param>
    /// <param name="onComplete"></param>
    /// <returns></returns>
    public static IEnumerator Play(this Animation animation, string clipName, Callback onComplete)
    {
        // clipName must name a clip on this Animation, because the state's length is read on every
        // frame.
        AnimationState _currState = animation[clipName];

        bool isPlaying = true;
        float _progressTime = 0F;
        float _timeAtLastFrame = 0F;
        float _timeAtCurrentFrame = 0F;
        float deltaTime = 0F;

        animation.Play(clipName);
        // The baseline is taken right after Play, so the first frame's delta is near zero rather
        // than the whole time since startup.
        _timeAtLastFrame = Time.realtimeSinceStartup;
        while (isPlaying)
        {
            _timeAtCurrentFrame = Time.realtimeSinceStartup;
            deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
            _timeAtLastFrame = _timeAtCurrentFrame;

            _progressTime += deltaTime;
            // Example: for a 2 s clip, 0.5 s of progress gives a normalizedTime of 0.25.
            _currState.normalizedTime = _progressTime / _currState.length;


            animation.Sample();

            if (_progressTime >= _currState.length)
            {
                if (_currState.wrapMode != WrapMode.Loop)
                {
                    isPlaying = false;
                }
                else
                {
                    // Looping clips reset their progress and never leave the loop, so onComplete
                    // is reached only for wrap modes other than Loop.
                    _progressTime = 0.0f;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        // One extra frame passes between the last sample and the callback.
        yield return null;
        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// 逆向播放动画片断一个动画
    /// </summary>
    /// <param name="animation"></param>
    /// <param name="_clip"></param>
    /// <param name="onComplete"></param>
    /// <returns></returns>
    public static IEnumerator ReverseNonTimeScale(this Animation animation, AnimationClip _clip, Callback onComplete)
    {
        AnimationState _currState = animation[_clip.name];

        bool isPlaying = true;
        float _progressTime = 0F;
        float _timeAtLastFrame = 0F;
        float _timeAtCurrentFrame = 0F;
        float deltaTime = 0F;

        animation.clip = _clip;
        _timeAtLastFrame = Time.realtimeSinceStartup;
        while (isPlaying)
        {
            _timeAtCurrentFrame = Time.realtimeSinceStartup;
            deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
            _timeAtLastFrame = _timeAtCurrentFrame;

            _progressTime += deltaTime;

            // Play, Sample and Stop run together each frame, so the shown pose comes from the
            // normalizedTime set here rather than from normal playback.
            animation.Play();
            // Example: for a 2 s clip, 0.5 s of progress gives 1 - 0.25 = 0.75, so the time runs
            // from the end toward the start.
            _currState.normalizedTime = 1.0f - (_progressTime / _currState.length);
            animation.Sample();
            animation.Stop();

            if (_progressTime >= _clip.length)
            {

                _currState.normalizedTime = 0f;
                isPlaying = false;
            }

            yield return new WaitForEndOfFrame();
        }
        yield return null;
        if (onComplete != null)
        {
            onComplete();
        }

    }
}
