/*
 * Animates a slider from one value to another over one or more stages, each lasting 1/speed real
 * seconds. StartStep checks and stores the target and resets the state. Update builds each stage's
 * range through UpdateCurStageData, moves a 0-to-1 lerp time forward with UpdateLerpTime and
 * writes the slider. After the last stage it sends the FinishCallBack message to FinishEvent.
 */
using UnityEngine;

public class SliderStep : MonoBehaviour
{
    public UISlider slider;
    public Transform FinishEvent;
    public float speed = 1;
    public string FinishCallBack = "OnSliderFinish";
    float from = 0;
    float to = 0;
    int StageNum = 0;

    bool _bInStep = false;
    int _iCurStage = 0;
    float _fCurFrom = 0;
    float _fCurTo = 0;
    bool _bInLastStage = false;
    float _fSlideLerpTime = 0;
    float _fSlideTimeFlag = 0;
    float _fSlideTimeLength = 0;
    bool _bStageChange = true;


    /***
     * Parameter :
     * iStage : 
     * 在经过一次StartStep后，指示上次执行Step的阶段，从0开始。
     * 将StartStep完成的除第一次的普通Step(at,0-1)，看作第0阶段
     * 
     * 默认1：一般情况为无阶段STEP状态
     * */
    public void StartStep(float fFrom, float fTo, int iStage = 1)
    {
        // A negative start means the slider's current value.
        if (fFrom < 0)
        {
            fFrom = slider.value;
        }
        // A rejected call leaves any running animation as it is. A single stage may not run
        // backwards, but a multi-stage run can end below its start because the slider wraps
        // through 1 back to 0.
        if (speed <= 0f || fFrom < 0f || fFrom > 1f || fTo < 0f || fTo > 1f || iStage <= 0 || 
            ( fFrom > fTo && iStage == 1) )
        {
            return;
        }
        
        // Example: speed 2 gives half a second per stage.
        _fSlideTimeLength = 1.0f / speed;
        from = fFrom;
        to = fTo;
        StageNum = iStage;
        
        _bInStep = true;
        _iCurStage = 0;
        _fCurFrom = 0;
        _fCurTo = 0;
        _bStageChange = true;
        _bInLastStage = false;

        _fSlideLerpTime = 0;
        // Uses real time since startup, so the animation is not slowed by the time scale.
        _fSlideTimeFlag = Time.realtimeSinceStartup;
        
    }

    void Update()
    {
        if (!_bInStep)
        {
            return;
        }

        if (_bStageChange)
        {
            UpdateCurStageData();    
        }

        UpdateLerpTime(ref _fSlideLerpTime, ref _fSlideTimeFlag, _fSlideTimeLength);
        float curStageValur = Mathf.Lerp(_fCurFrom, _fCurTo, _fSlideLerpTime);

        // A stage ends when its lerp time reaches 1. The last stage ends on the exact target;
        // other stages reset the value and lerp time to 0 and move to the next stage.
        if (curStageValur >= _fCurTo)
        {
            if (_bInLastStage)
            {
                _bInStep = false;
                curStageValur = to;

                if (null != FinishEvent)
                {
                    FinishEvent.SendMessage(FinishCallBack);
                }
            }
            else
            {
                _iCurStage++;
                _bStageChange = true;

                curStageValur = 0;
                _fSlideLerpTime = 0;
            }
        }

        slider.value = curStageValur;
    }

    void UpdateCurStageData()
    {
        _bStageChange = false;
        // Example with from 0.3, to 0.6 and 3 stages: first 0.3 to 1, then 0 to 1, then 0 to 0.6.
        if (StageNum == 1)
        {
            _fCurFrom = from;
            _fCurTo = to;
            _bInLastStage = true;
        }
        else
        {
            if(_iCurStage == 0)
            {
                _fCurFrom = from;
                _fCurTo = 1.0f;
                _bInLastStage = false;
            }
            else if(_iCurStage == StageNum - 1)
            {
                _fCurFrom = 0f;
                _fCurTo = to;
                _bInLastStage = true;
            }
            else
            {
                _fCurFrom = 0f;
                _fCurTo = 1.0f;
                _bInLastStage = false;
            }
        }
    }

    void UpdateLerpTime(ref float fLerpTime, ref float fTimeFlag, float fTimeLength)
    {
        // A zero length finishes the stage at once.
        if (0.0f == fTimeLength)
        {
            fLerpTime = 1.0f;
            return;
        }

        // Adds the real time since the last call as a fraction of the stage length, then clamps
        // the result to 0..1.
        fLerpTime += (Time.realtimeSinceStartup - fTimeFlag) / fTimeLength;
        fTimeFlag = Time.realtimeSinceStartup;
            
        fLerpTime = (fLerpTime < 0.0f ? 0.0f : fLerpTime);
        fLerpTime = (fLerpTime > 1.0f ? 1.0f : fLerpTime);
    }
}
