/*
 * Shows one arm from a TankArmDB record. Refresh looks up the arm's resource record and fills the
 * icon, rank sprite and label, the name from the rank's level config, the level label and the
 * upgrade mark. The mark also refreshes in Update on every fifth frame. Clicks are sent up as
 * "OnClickArmItem" when ClickEvent is set. When ShowItemTip is set at Awake, a press shows or
 * hides the arm tip.
 */
using UnityEngine;

public class UIArmItemSlot : MonoBehaviour
{
    public UISprite IconSpr;
    public UISprite RankSpr;
    public UILabel  RankLab;
    public UILabel NameLab;
    public UILabel LevelLab;
    public GameObject UpgradeMark;
    public bool ClickEvent = false;
    [Tooltip("显示装备Tip")]
    public bool ShowItemTip = false;

    private cs.TankArmDB mArmItem = null;
    /// <summary>
    /// Returns 0 when no record is held, for example after Reset.
    /// </summary>
    public int mArmID
    {
        get
        {
            return (mArmItem != null)? mArmItem.iID : 0;
        }
    }
    
    void Awake()
    {
        if (ShowItemTip)
        {
            // ShowItemTip is read only here, so changing it later does not add or remove the press
            // handler.
            UIEventListener.Get(gameObject).onPress = OnPressAccItem;
        }
    }

    public void SetArmItem(int iArmID, int iLevel = 1, int iRank = 1)
    {
        // Builds a record holding only the ID, level and rank, with level and rank narrowed to
        // sbyte.
        cs.TankArmDB item = new cs.TankArmDB();
        item.iID = iArmID;
        item.chLevel = (sbyte)iLevel;
        item.chRank = (sbyte)iRank;

        SetArmItem(item);
    }

    public void SetArmItem(cs.TankArmDB arm)
    {
        // The record is kept by reference and Refresh reads it each time, so later changes appear
        // on the next Refresh.
        mArmItem = arm;
        Refresh();
    }

    /// <summary>
    /// Clears the labels, sprites and record; the upgrade mark is left as it was.
    /// </summary>
    public void Reset()
    {
        if(IconSpr != null)
        {
            IconSpr.atlas = null;
            IconSpr.spriteName = null;
        }
        if(RankSpr != null)
        {
            RankSpr.spriteName = null;
        }
        if(RankLab != null)
        {
            RankLab.text = null;
        }
        if(NameLab != null)
        {
            NameLab.text = null;
        }
        if(LevelLab != null)
        {
            LevelLab.text = null;
        }

        mArmItem = null;
    }

    public void Refresh()
    {
        if(mArmItem == null)
        {
            return;
        }

        // With no resource record the slot keeps its previous visuals.
        conf.ResTankArmItem resArmItem = ResCtrlSystem.instance.resTankArmItem.GetRecord(mArmItem.iID);
        if(resArmItem == null)
        {
            return;
        }

        // icon
        if(IconSpr != null)
        {
            string iconAtlasName = Common.ByteToString(resArmItem.szIconAtlas);
            IconSpr.atlas = UIResPool.GetInstance().GetAtlas(iconAtlasName);
            IconSpr.spriteName = Common.ByteToString(resArmItem.szIcon);
        }

        // rank
        if(RankSpr != null)
        {
            RankSpr.spriteName = CItemSystem.GetRankSpriteName(mArmItem.chRank);
        }
        if(RankLab != null)
        {
            // For example, rank 3 shows "(3阶)".
            RankLab.text = "(" + mArmItem.chRank + "阶)";
        }

        // name
        if(NameLab != null)
        {
            // The name comes from the level config for the current rank, so the same arm can show
            // a different name at each rank.
            conf.ResTankArmLevelConf lvlConf = CTankArmSystem.instance.GetTankArmLevelConf(mArmItem.iID, mArmItem.chRank);
            if(lvlConf != null)
            {
                NameLab.text = Common.UTF8ByteToString(lvlConf.szName);
            }
        }

        // level
        if(LevelLab != null)
        {
            LevelLab.text = "Lv." + mArmItem.chLevel;
        }

        // 刷新等级状态
        RefreshUpgradeStatus(true);
    }

    void OnClick()
    {
        if(ClickEvent)
        {
            SendMessageUpwards("OnClickArmItem", gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Update()
    {
        // update every 5 frames
        RefreshUpgradeStatus();
    }

    // 刷新状态
    void RefreshUpgradeStatus(bool bForce = false)
    {
        // Refresh passes bForce = true to skip the frame throttle; Update does not.
        if(UpgradeMark == null)
        {
            return;
        }

        // Without force, only frames where frameCount is a multiple of 5 pass. For example, frame
        // 10 runs and frame 11 returns.
        if(!bForce && Time.frameCount % 5 != 0)
        {
            return;
        }

        // 可以升级状态
        bool bCanUpgrade = CTankArmSystem.instance.CanArmUpgrade(mArmItem);
        UpgradeMark.SetActive(bCanUpgrade);
    }

    //按下装备图标、相片并保持
    //按下：true 显示装备提示并保持；false 隐藏装备、属性提示；
    public void OnPressAccItem(GameObject accItem, bool State)
    {
        // Release hides the tip. A press shows the arm tip for the current record, placed from the
        // pressed object.
        if (!State)
        {
            // 隐藏装备、属性提示
            GUIControl.instance.HideItemTip();            
        }
        else
        {
            if (accItem != null)
            {
                GUIControl.instance.ShowArmItemTip(mArmItem, accItem, 80f);
            }
        }
    }
}
