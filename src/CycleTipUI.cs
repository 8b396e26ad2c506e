/*
 * Scrolls a list of text messages right to left across the panel's clipped area, one message at a
 * time, and destroys its own GameObject once no message has showings left. ShowTip stores the list
 * and places the first message. Update then moves the label left by Speed each frame. When the
 * label has passed the left edge, Update lowers the current entry's iCycleCount and places the
 * next entry whose count is still positive. The caller's list is shared: its counts are changed in
 * place and Finish clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using COMMON;

public class CycleTipUI : MonoBehaviour
{
    public UILabel content;
    public int Speed;

    float _fEndPosX;
    Vector3 _textPos;
    bool _bShowTip = false;
    int _iCurTipIdx = 0;
    List<CycleTipShow> _tipData;
    /// <summary>
    /// Defaults for when this object has no UIPanel; Start takes the panel's width instead and puts
    /// the start point at half of it.
    /// </summary>
    float _clippingWidth = 600;
    float _fBeginPosX = 300;

    void Start ()
    {
        UIPanel panel = gameObject.GetComponent<UIPanel>();
        if(panel != null)
        {
            _clippingWidth = panel.width;
        }

        _fBeginPosX = _clippingWidth / 2;

        _textPos = content.gameObject.transform.localPosition;
    }


    public void ShowTip(List<CycleTipShow> tipData)
    {
        _tipData = tipData;
        _iCurTipIdx = 0;
        SetCurTipInfo();
        _bShowTip = true;
    }

    void Update ()
    {
        if (_bShowTip == false || _tipData == null || _tipData.Count == 0)
        {
            return;
        }
        //当前提示消息已经滚完
        if (CurTipFinished())
        {
            //减少当前消息的显示次数
            ReduceCurTipCount();
            //显示下一个消息
            ShowNextTip();
        }
        content.gameObject.transform.AddLocalPositionX(-Speed);
    }

    //判断当前消息是否滚完
    bool CurTipFinished()
    {
        return content.gameObject.transform.localPosition.x <= _fEndPosX;
    }

    //减少当前消息的显示次数
    void ReduceCurTipCount()
    {
        // Entries already at zero are not lowered further, and ShowNextTip never picks them again.
        if (_iCurTipIdx < 0 || _iCurTipIdx >= _tipData.Count)
        {
            return;
        }
        if (_tipData[_iCurTipIdx].iCycleCount <= 0)
        {
            return;
        }
        _tipData[_iCurTipIdx].iCycleCount --;
    }

    //显示下一条滚动提示
    void ShowNextTip()
    {
        if (_tipData.Count == 0)
        {
            Finish();
        }

        if (_iCurTipIdx == _tipData.Count - 1)
        {
            _iCurTipIdx = -1;   //-1避免_iCurTipIdx加了1时越界
        }

        bool finded = false;
        for(int i = 1; i <= _tipData.Count; i++)
        {
            // Search order example: 3 entries, current index 0, counts [0,0,2]: i=1 gives 1 (count
            // 0), i=2 gives 2, which is chosen. At i=Count the search reaches the current entry
            // itself, so a single entry repeats until its count runs out.
            int find = (_iCurTipIdx + i) % _tipData.Count;
            if (_tipData[find].iCycleCount > 0)
            {
                _iCurTipIdx = find;
                finded = true;
                break;
            }
        }

        //如果当前没有需要显示的信息则所有信息都显示完了,结束消息
        if (finded == false)
        {
            Finish();
        
        }
        else
        {
            SetCurTipInfo();    
        }
    }

    void SetCurTipInfo()
    {
        if (_iCurTipIdx < 0 || _iCurTipIdx >= _tipData.Count)
        {
            return;
        }
        content.text = _tipData[_iCurTipIdx].strContent;
        content.gameObject.transform.localPosition = new Vector3(_fBeginPosX, _textPos.y, _textPos.z);
        // The end point lies far enough left that the whole label has crossed the clip area. For
        // example, width 600 and label 200 give start 300 and end 300 - 800 = -500.
        _fEndPosX = _fBeginPosX - (_clippingWidth + content.width);
    }

    void Finish()
    {
        _bShowTip = false;
        _tipData.Clear();
        Destroy(this.gameObject);
    }
}
