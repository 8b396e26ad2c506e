/*
 * Renders a list cell for one soldier in one of two modes. Mode 0 shows an unactivated soldier's
 * piece progress or its activate button. Mode 1 shows the detail view with level, fight, role,
 * stars, quality frame and equipped tank. Setting Data redraws using whatever mode is current, so
 * SwitchMode has to run first. SwitchMode itself only swaps groups and positions through
 * SetInactive and never rewrites text. FixedActive locks the cell into mode 1 from Awake.
 * Selecting the cell highlights it and sends OnSoldierItemSelected up the hierarchy, and the
 * activate button asks CSoldierSystem to activate the soldier by id.
 */
using UnityEngine;
using cs;

/// <summary>
/// 奇兵基本信息显示单元
/// </summary>
public class SoldierCellSmall : MonoBehaviour
{
    /// <summary>
    /// 激活按钮
    /// </summary>
    public UIButton ActiveButton;
    /// <summary>
    /// 背景底框
    /// </summary>
    public UISprite Background;
    /// <summary>
    /// 头像
    /// </summary>
    public UISprite Photo;
    /// <summary>
    /// 品阶框
    /// </summary>
    public UISprite QualityFrame;
    /// <summary>
    /// 在品阶框底部的头像框
    /// </summary>
    public UISprite PhotoFrame;
    /// <summary>
    /// 头像碎片的小印章
    /// </summary>
    public UISprite Piece;
    /// <summary>
    /// 星级显示
    /// </summary>
    public StarGroup Stars;
    /// <summary>
    /// 激活进度
    /// </summary>
    public UISlider Progress;
    /// <summary>
    /// 姓名
    /// </summary>
    public UILabel LbName;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel lbLv;
    /// <summary>
    /// 激活进度数字
    /// </summary>
    public UILabel LbProgressNumber;
    /// <summary>
    /// 定位
    /// </summary>
    public UILabel lbRank;
    /// <summary>
    /// 一战之力
    /// </summary>
    public UILabel lbFight;
    /// <summary>
    /// 被装备在
    /// </summary>
    public UILabel lbEquip;
    /// <summary>
    /// 坦克类型名
    /// </summary>
    public UILabel lbTankName;
    /// <summary>
    /// 未激活的底色
    /// </summary>
    public GameObject InActiveGroup;
    /// <summary>
    /// 激活状态的底色
    /// </summary>
    public GameObject ActiveGroup;
    /// <summary>
    /// 是否锁定只显示激活状态下的内容
    /// </summary>
    [Tooltip("是否锁定只显示激活状态下的内容")]
    public bool FixedActive = false;

    /// <summary>
    /// Only 0 and any other value are told apart; every non-zero mode draws the detail view.
    /// </summary>
    private int _mode = 0; //0: 点赞模式 1: 浏览模式
    private SoldierData _data = null;
    public SoldierData Data
    {
        get { return _data; }
        set
        {
            _data = value;
            // Assigning null stores it but clears nothing, so the widgets keep showing the
            // previous soldier.
            if (_data == null) return;
            Photo.spriteName = _data.photo;
            if (_mode == 0)
            {
                //点赞模式显示方式
                LbName.text = _data.name;
                Photo.color = Color.gray;
                if (_data.pieceCount < _data.activeItemNum)
                {
                    //碎片不足
                    NGUITools.SetActive(Progress.gameObject, true);
                    NGUITools.SetActive(ActiveButton.gameObject, false);
                    NGUITools.SetActive(Piece.gameObject, true);
                    // For example, 3 pieces out of 10 gives a slider value of 0.3 and the text
                    // "3/10". When activeItemNum is 0, pieceCount is never below it, so this
                    // division is not reached.
                    Progress.value = (float)_data.pieceCount / (float)_data.activeItemNum;
                    LbProgressNumber.text = _data.pieceCount.ToString() + "/" + _data.activeItemNum.ToString();
                }
                else
                {
                    //已经可激活
                    NGUITools.SetActive(Progress.gameObject, false);
                    NGUITools.SetActive(ActiveButton.gameObject, true);
                    NGUITools.SetActive(Piece.gameObject, false);
                }
            }
            else
            {
                //详细信息模式显示方式
                LbName.text = _data.name + CItemSystem.GetColorSubRank(_data.quality);
                lbLv.text = "Lv." + _data.level;
                lbFight.text = _data.fight.ToString();
                lbRank.text = SoldierDefinitions.GetRankName(_data.role);
                // An empty role name, as for role 0, hides the label's parent container, which
                // covers the whole role row.
                if (lbRank.text == string.Empty)
                    NGUITools.SetActive(lbRank.transform.parent.gameObject, false);
                else
                    NGUITools.SetActive(lbRank.transform.parent.gameObject, true);
                Stars.SetStarIcon(_data.star);
                // This fixed tint is about the same colour as the c0ebf1 markup that
                // SoldierData.FormatQualityName uses.
                LbName.color = new Color(0.753f, 0.92f, 0.945f);
                Photo.color = Color.white;
                QualityFrame.spriteName = CItemSystem.GetRankSpriteName(_data.quality);
                // The tank name is cleared first. If tank is set but CTankRoleSystem has no info
                // for it, the name stays empty and lbEquip keeps its earlier text.
                lbTankName.text = string.Empty;
                if (_data.tank > 0)
                {
                    string tankName = string.Empty;
                    ResCtrlSystem rs = CGameRoot.GetGameSystem<ResCtrlSystem>();
                    // The static config gives only the tank's name. The rank that colours the
                    // label comes from the runtime tank role info.
                    conf.ResTankRole rt = rs.resTankRole.GetRecord(_data.tank);
                    if (rt != null)
                    {
                        tankName = Common.UTF8ByteToString(rt.szName);
                    }

                    CTankRoleSystem tm = CGameRoot.GetGameSystem<CTankRoleSystem>();
                    TankRoleDB tdb = tm.GetTankRoleInfoByID(_data.tank);
                    if (tdb != null)
                    {
                        lbTankName.text = tankName + CItemSystem.GetColorSubRank(tdb.chRank);
                        lbTankName.color = CItemSystem.GetColorByRank(tdb.chRank);
                        lbEquip.text = "战力" + "：" + "\n\n" + "装备于";
                    }
                }
                else
                {
                    lbEquip.text = "战力" + "：" + "\n\n" + "未装备";
                }
            }
        }
    }

    void Awake()
    {
        // Fixed cells switch to detail mode before any Data is assigned. Other cells keep their
        // authored layout, and because _mode already starts at 0, a first SwitchMode(0) returns
        // early without calling SetInactive.
        if (FixedActive)
        {
            _mode = 1;
            SetInactive(false);
        }
    }

    /// <summary>
    /// 切换显示方式
    /// 因为有些界面中需要两种方式的切换
    /// </summary>
    /// <param name="m">0: 点赞模式 1: 浏览模式</param>
    public void SwitchMode(int m)
    {
        // Fixed cells ignore mode changes completely.
        if (FixedActive) return;

        if (_mode == m) return;
        _mode = m;
        if (_mode == 0)
        {
            SetInactive(true);
        }
        else
        {
            SetInactive(false);
        }
    }

    /// <summary>
    /// Restores the unselected background without sending any selection message.
    /// </summary>
    public void DeSelect()
    {
        Background.spriteName = "Mission_Input";
    }

    /// <summary>
    /// 响应激活按钮的点击
    /// </summary>
    public void OnActiveClicked()
    {
        // The request is sent only when the click came from this cell's own ActiveButton.
        UIButton btn = UIButton.current;
        if (btn == this.ActiveButton)
        {
            CSoldierSystem s = CGameRoot.GetGameSystem<CSoldierSystem>();
            s.SendActivateMessage(_data.id);
        }
    }


    public void OnShowPieceInfo()
    {
        // The get-way screen is opened first, and it is filled with this soldier's activation item
        // only if its instance exists.
        GUIControl.instance.ShowGUI(GUIState.ARMGETWAY, true);
        if(TankArmGetWayUI.instance != null)
            TankArmGetWayUI.instance.UpdateUI(_data.activeItemId);
    }

    /// <summary>
    /// A true flag gives the mode 0 look: the inactive group is shown, the quality frame is hidden,
    /// the background is black, and the frames and photo sit at y 4, 2 and 4. False restores y 8, 6
    /// and 8 on a white background.
    /// </summary>
    void SetInactive(bool flag)
    {
        NGUITools.SetActive(InActiveGroup, flag);
        NGUITools.SetActive(ActiveGroup, !flag);
        NGUITools.SetActiveSelf(QualityFrame.gameObject, !flag);
        Background.spriteName = "Mission_Input";
        Background.color = flag ? Color.black : Color.white;
        if (flag)
        {
            Vector3 v = QualityFrame.transform.localPosition;
            v.y = 4;
            QualityFrame.transform.localPosition = v;
            // The same vector is reused here, so PhotoFrame also takes QualityFrame's x and z, not
            // just the new y.
            v.y = 2;
            PhotoFrame.transform.localPosition = v;
            v = Photo.transform.localPosition;
            v.y = 4;
            Photo.transform.localPosition = v;
        }
        else
        {
            Vector3 v = QualityFrame.transform.localPosition;
            v.y = 8;
            QualityFrame.transform.localPosition = v;
            v.y = 6;
            PhotoFrame.transform.localPosition = v;
            v = Photo.transform.localPosition;
            v.y = 8;
            Photo.transform.localPosition = v;
        }
    }
    
    /// <summary>
    /// Called with the selection state. Both states set the background sprite, but only a selection
    /// notifies parents, passing the current data, which may be null.
    /// </summary>
    void OnSelect(bool isSelected)
    {
        if (isSelected)
        {
            Background.spriteName = "Mission_Input2";
        }
        else
        {
            Background.spriteName = "Mission_Input";
        }

        if (isSelected)
        {
            SendMessageUpwards("OnSoldierItemSelected", _data, SendMessageOptions.DontRequireReceiver);
        }
    }
}
