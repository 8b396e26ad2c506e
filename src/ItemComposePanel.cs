/*
 * Compose view for one item. UpdateUI reads the compose config, shows the target item and its
 * first material with owned/needed progress, and caches whether there is enough. The compose
 * button sends the request only when there is enough. The "OnItemCompose" message replays the
 * "Play" animation, and the animation-end event switches back to ArmRankUpGo and refreshes its
 * panel so the material counts are up to date.
 */
using UnityEngine;

public class ItemComposePanel : MonoBehaviour
{
    public GameObject ComposeItem;
    public GameObject FragmentItem;
    public GameObject ArmRankUpGo;
    private Animator m_Animator;

    private int m_iItemID;
    /// <summary>
    /// Set only when FragmentItem is assigned; otherwise it keeps the value from an earlier call.
    /// </summary>
    private bool m_bItemEnough;

    void Start()
    {
        m_Animator = gameObject.GetComponentInChildren<Animator>();
        Messenger.AddListener("OnItemCompose", OnItemComposeOk);
    }

    public void UpdateUI(int iItemID)
    {
        CItemSystem itemSys = CGameRoot.GetGameSystem<CItemSystem>();
        if(itemSys == null)
        {
            return;
        }

        m_iItemID = iItemID;

        conf.ResItemComposeConf resItemCompose = ResCtrlSystem.instance.resItemComposeConf.GetRecord(iItemID);
        if(resItemCompose == null)
        {
            return;
        }
        // Only the first material entry is used. For example, a need of 10 with 7 owned shows 7/10
        // and leaves m_bItemEnough false.
        int fragmentID = resItemCompose.astMaterials[0].iItemID;
        int needNum = resItemCompose.astMaterials[0].iCount;

        // compose item
        if(ComposeItem != null)
        {
            itemSys.SetItemCell(ComposeItem, iItemID);
        }
        // fragment item
        if(FragmentItem != null)
        {
            itemSys.SetItemCell(FragmentItem, fragmentID);
            int existNum = itemSys.GetItemCount(fragmentID);
            itemSys.SetProgressNum(FragmentItem, existNum, needNum); 
            
            m_bItemEnough = (existNum >= needNum);
        }
    }

    // 合成按键
    public void OnClickComposeBtn()
    {
        // Uses the flag cached by UpdateUI rather than recounting the fragments.
        if(!m_bItemEnough)
        {
            SysNotice.instance.AddNotice("碎片不足，无法合成");
            return;
        }

        // 发送合成请求
        CItemSystem.instance.SendItemComposeMsg(m_iItemID);
    }

    public void OnClickBackBtn()
    {
        ReturnArmRankUpPanel();
    }

    // 播放合成成功动画
    public void OnItemComposeOk()
    {
        PlayAnim();
    }

    // 播放合成动画
    void PlayAnim()
    {
        // The Animator is fetched again if it was not cached, and the method returns quietly if
        // none exists.
        if (m_Animator == null)
        {
            m_Animator = gameObject.GetComponentInChildren<Animator>();
        }
        if (!m_Animator)
        {
            return;
        }
        // Restarts the "Play" state on layer 0 from normalized time 0 on every success.
        m_Animator.Play("Play", 0, 0.0f);
    }

    // 动画结束进阶界面
    void OnAnimEnd(AnimationMessager.SkillAnimationParams param)
    {
        // Switches panels first so that ArmRankUpPanel.UpdateUI runs while that object is active;
        // that UpdateUI also hides this compose panel again.
        ReturnArmRankUpPanel();

        //跳回坦克进阶界面更新
        ArmRankUpPanel armRankUp = ArmRankUpGo.GetComponent<ArmRankUpPanel>();
        if (armRankUp != null)
        {
            armRankUp.UpdateUI();
        }
    }

    // 返回装备进阶界面
    void ReturnArmRankUpPanel()
    {
        // Hides this panel and shows the rank-up object, the reverse of
        // ArmRankUpPanel.OnClickItemCell.
        gameObject.SetActive(false);
        if(ArmRankUpGo != null)
        {
            ArmRankUpGo.SetActive(true);
        }
    }
}
