/*
 * Shows a one-line system notice on the UI camera by filling a label and restarting the child
 * position and alpha tweens. Every AddNotice overload ends in Show. The overloads differ in where
 * the text comes from: a literal string, a notice record looked up by ID, a record formatted with
 * one or two arguments, or a server tip whose "%s" slots are filled in order. A single component
 * is created lazily from a prefab and reused for every notice.
 */
using UnityEngine;
using cs;
using conf;


public class SysNotice : MonoBehaviour
{
    /// <summary>
    /// An ID equal to this value is treated as "no notice", and AddNotice(int) ignores it.
    /// </summary>
    const int MAX_UINT16_VALUE = 0xffff; // 65535

    static SysNotice inst = null;

    /// <summary>
    /// On first use this instantiates the notice prefab under the UI-layer camera, inactive and at
    /// local origin and unit scale, and caches its SysNotice. If no UI camera exists yet, it
    /// returns null and tries again on the next access.
    /// </summary>
    public static SysNotice instance
    {
        get
        {
            if (inst == null)
            {
                GameObject go = null;
                Camera cam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
                if (cam != null)
                {
                    go = Object.Instantiate(UnityEngine.Resources.Load("Prefabs/GUI/ObjectPrefabs/SysNotice")) as GameObject;
                    go.transform.parent = cam.transform;

                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.SetActive(false);
                }

                if (go != null)
                {
                    SysNotice ss = go.GetComponent<SysNotice>();
                    if (ss != null)
                    {
                        inst = ss;
                    }
                }
            }

            return inst;
        }
    }

    public UILabel ContentLab;

    TweenPosition[] m_TweenPos = null;
    TweenAlpha[] m_TweensAlphas = null;

    void Start()
    {
        // Start runs only after the object is first activated, so on the first Show these arrays
        // are still null and ResetTweens does nothing for that notice.
        m_TweenPos = GetComponentsInChildren<TweenPosition>();
        m_TweensAlphas = GetComponentsInChildren<TweenAlpha>();
    }

    public void AddNotice(string text)
    {
        Show(text);
    }

    public void AddNotice(int nNoticeID)
    {
        if (nNoticeID == MAX_UINT16_VALUE)
        {
            return;
        }

        ResCtrlSystem sys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (sys == null)
        {
            return;
        }

        ResSysNoticeDesc res = sys.resSysNotice.GetRecord(nNoticeID);
        if (res == null)
        {
            return;
        }

        Show(Common.UTF8ByteToString(res.szContent), nNoticeID);
    }

    // 支持一个参数
    public void AddNotice(int nNoticeID, object arg1)
    {
        ResSysNoticeDesc res = ResCtrlSystem.instance.resSysNotice.GetRecord(nNoticeID);
        if (res == null)
        {
            return;
        }

        // The record text is a composite format string, so the arguments land in its {0} and {1}
        // slots, not in "%s" markers.
        string text = string.Format(Common.UTF8ByteToString(res.szContent), arg1);

        Show(text);
    }

    public void AddNotice(int nNoticeID, object arg1, object arg2)
    {
        ResSysNoticeDesc res = ResCtrlSystem.instance.resSysNotice.GetRecord(nNoticeID);
        if (res == null)
        {
            return;
        }

        string text = string.Format(Common.UTF8ByteToString(res.szContent), arg1, arg2);

        Show(text);
    }

    public void AddNotice(CSSystemTipIDS systemTipsID)
    {
        ResCtrlSystem sys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (sys == null)
        {
            return;
        }
        ResSysNoticeDesc res = sys.resSysNotice.GetRecord(systemTipsID.iID);
        if (res == null)
        {
            return;
        }
        string txt = Common.UTF8ByteToString(res.szContent);
        string txtReplace = "%s";
        // Each "%s" is replaced left to right by the next parameter. For example, "A %s B %s" with
        // two parameters "x" and "y" uses index 0 when i is 2 and index 1 when i is 1, giving "A x
        // B y". The loop stops early if the text runs out of "%s" markers, and any markers beyond
        // chParamsCount stay as they are.
        for (int i = systemTipsID.chParamsCount; i > 0; --i)
        {
            int idx = txt.IndexOf(txtReplace);
            if (idx < 0)
            {
                break;
            }
            txt = txt.Remove(idx, txtReplace.Length);
            string str = Common.UTF8ByteToString(systemTipsID.aszParams[systemTipsID.chParamsCount - i]);
            txt = txt.Insert(idx, str);
        }
        Show(txt, systemTipsID.iID);
    }

    /// <summary>
    /// The id argument is accepted but not used. Activating the object comes before ResetTweens, so
    /// the tweens replay from their start for every new notice.
    /// </summary>
    void Show(string text, int id = -1)
    {
        gameObject.SetActive(true);
        ResetTweens();
        if (ContentLab != null)
        {
            ContentLab.text = text.ToString();
        }
    }

    void ResetTweens()
    {
        if (m_TweenPos != null)
        {
            for (int i = m_TweenPos.Length - 1; i >= 0; --i)
            {
                m_TweenPos[i].ResetToBeginning();
                m_TweenPos[i].Play(true);
            }
        }

        if (m_TweensAlphas != null)
        {
            for (int i = m_TweensAlphas.Length - 1; i >= 0; --i)
            {
                m_TweensAlphas[i].ResetToBeginning();
                m_TweensAlphas[i].Play(true);
            }
        }
    }
}
