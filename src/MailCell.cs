/*
 * Shows one row of the mail list: title, a fixed system sender, creation date, a status sprite and
 * the time left before expiry. Setting IsRead or IsSelected recolors the labels. SetData must run
 * first, because UpdateReadTime and the status code read the stored message.
 */
using UnityEngine;
using System;
using cs;

public class MailCell : MonoBehaviour {
    public UISprite            UIStatusImg;
    public UILabel            mailTitle;
    public UILabel            senderName;
    public UILabel            mailTime;
    public UILabel            validTime;
    
    private short             nMailIndex;
    private OffMsg            MailData;
    private bool              _bIsRead;
    private bool              _bIsSelected;

    private Color             whiteColor  = Color.white;
    /// <summary>
    /// Used for read rows that are not selected.
    /// </summary>
    private Color             grayColor   = new Color(0.427f, 0.498f, 0.467f);

    public short mailIndex
    {
        get { return nMailIndex;  }
    }

    public OffMsg mailData
    {
        get { return MailData; }
    }

    public bool IsRead
    {
        set { _bIsRead = value; UpdateLabelColor(); }
    }

    public bool IsSelected
    {
        set { _bIsSelected = value; UpdateLabelColor(); }
    }

    public void SetData(short idx, OffMsg msg)
    {
        nMailIndex  = idx;
        MailData    = msg;
        
        // A read time of zero means the mail is unread.
        _bIsRead = (msg.dwReadTime != 0);
        UpdateLabelColor();

        mailTitle.text = Common.UTF8ByteToString(msg.stData.stMail.szTitle);
        senderName.text = "发件人: 系统";

        DateTime dt = Common.ConvertIntDateTime(msg.tCreateTime);
        mailTime.text = String.Format("{0:yyyy-MM-dd}", dt);

        UpdateStatusUI();
    }

    public void UpdateReadTime(uint iReadTime)
    {
        MailData.dwReadTime = iReadTime;
        _bIsRead = (iReadTime != 0);

        UpdateStatusUI();
    }

    /// <summary>
    /// Read mail uses Tex1, unread mail with attachments (chNum above zero) uses Tex3, and other
    /// unread mail uses Tex4.
    /// </summary>
    private void UpdateStatusUI()
    {
        if (_bIsRead)
        {
            UIStatusImg.spriteName = "Mail_Tex1";
        }
        else if (MailData.stData.stMail.stAccData.chNum > 0 )
        {
            UIStatusImg.spriteName = "Mail_Tex3";
        }
        else
        {
            UIStatusImg.spriteName = "Mail_Tex4";
        }

        int iCurTime = Common.GetCurrentUnixTimeStamp();
        validTime.text = GetValidTime(MailData, iCurTime); 
    }

    /// <summary>
    /// Unread mail without attachments expires 7 days after creation, unread mail with attachments
    /// after 30 days, and read mail 3 days after it was read. The time left is rounded up in days
    /// when it is at least one day, in hours when it is at least one hour, and otherwise in
    /// minutes. For example, 90000 seconds is 1.04 days, which shows as 2 days.
    /// </summary>
    private string GetValidTime(OffMsg msg, int iCurTime)
    {
        ulong iDayTime  = 3600 * 24;
        ulong iHourTime = 3600;
        ulong iExpireTime = 0ul;

        if (msg.dwReadTime == 0)
        {
            iExpireTime = (msg.stData.stMail.stAccData.chNum == 0)
                ? msg.tCreateTime + 7ul * iDayTime
                : msg.tCreateTime + 30ul * iDayTime;

        }
        else
        {
            iExpireTime = msg.dwReadTime + 3ul * iDayTime;
        }

        if (iExpireTime < (ulong)Common.GetCurrentUnixTimeStamp())
        {
            return "已过期";
        }

        ulong iRemainTime = iExpireTime - (ulong)iCurTime;
        if (iRemainTime >= iDayTime)
        {
            return "有效期: " + Math.Ceiling((iRemainTime * 1f / iDayTime)) + "天";
        }
        else if (iRemainTime >= iHourTime)
        {
            return "有效期: " + Math.Ceiling((iRemainTime * 1f / iHourTime)) + "小时";
        }
        else
        {
            return "有效期: " + Math.Ceiling(iRemainTime / 60f) + "分钟";
        }        
    }

    private void SetLabelGray(bool bGray)
    {
        Color showcolor = bGray ? grayColor : whiteColor;

        mailTitle.color = showcolor;
        senderName.color = showcolor;
        mailTime.color = showcolor;
    }

    public void UpdateLabelColor()
    {
        // Selected rows stay white even when they have been read.
        SetLabelGray(_bIsRead && !_bIsSelected);
    }
}
