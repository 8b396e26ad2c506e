/*
 * Shows one soldier's upgrade state on two tabs: tab 0 (Group1) shows star, quality and level
 * progress, and tab 1 (Group2) shows four skill cells. RefreshContent sets the current soldier in
 * _data. Upgrade clicks check gold, ask for confirmation, send a request through CSoldierSystem
 * and snapshot _data into _tempData. Server results arrive as Messenger events, whose handlers
 * redraw from _data rather than from the event argument and open result popups comparing _tempData
 * with _data. Scroll moves to the previous or next soldier, either within one tank's raider list
 * or among all active soldiers.
 */
using System.Collections.Generic;
using UnityEngine;
using cs;

public class SoldierUpgradePanel : MonoBehaviour {
    public GameObject PrefabSkillUpgradeCell;
    public GameObject PrefabStuffPanel;
    public GameObject PrefabStarUpResult;
    public GameObject PrefabQualityUpResult;

    public SoldierCardPanel Card;
    public UIGrid SkillTable;

    public UILabel LbNormal;
    public UILabel LbFight;
    public SoldierSpecialAttrs Specials;
    public UISprite StarIcon;
    public UISlider StarProgress;
    public UILabel LbStarProgress;
    public UISprite QualityIcon;
    public UISlider QualityProgress;
    public UILabel LbQualityProgress;
    public UISlider LevelProgress;
    public UILabel LbLevelProgress;

    public GameObject GroupBase;
    public GameObject Group1;
    public GameObject Group2;

    public Transform FullStar;
    public Transform FullQuality;
    public Transform FullLevel;

    public UIButton BtnUpgradeStar;
    public UIButton BtnUpgradeQuality;

    /// <summary>
    /// When above zero, Scroll walks this tank's raider list instead of all active soldiers.
    /// </summary>
    [HideInInspector]
    public int ScrollInTank = 0;

    SoldierStuffPanel _stuffPanel;
    SoldierSkillUpgradeCell[] _skills;

    /// <summary>
    /// 0 shows the progress tab, 1 the skill tab; refresh and server handlers branch on it.
    /// </summary>
    int _tab = 0;
    SoldierData _data;
    /// <summary>
    /// Attribute copy taken when an upgrade is confirmed, used as the "before" side of the result
    /// popups.
    /// </summary>
    SoldierData _tempData;
    /// <summary>
    /// Skill reported by SoliderSkillGet, shown in the quality result popup;
    /// OnConfirmUpgradeQuality clears it, so it only counts if it arrives after the confirmation.
    /// </summary>
    SkillDB _newSkill;

    /// <summary>
    /// Gold needed for the next star or quality step, used by the click handlers; set to 0 at the
    /// cap.
    /// </summary>
    int _needMoneyForStar;
    int _needMoneyForQuality;

    private void Start() {
        _tab = 0;
        _tempData = null;
        _newSkill = null;

        Messenger.AddListener<SoldierData>("SoldierStarUp", OnSvrStarUp);
        Messenger.AddListener<SoldierData>("SoldierQualityUp", OnSvrQualityUp);
        Messenger.AddListener<SoldierData>("SoldierLevelUp", OnSvrLevelUp);
        Messenger.AddListener<SkillDB>("SoliderSkillGet", OnSvrSkillGet);
        Messenger.AddListener<int, int>("SoliderSkillUpgrade", OnSvrSkillLevelUp);
    }

    /// <summary>
    /// A null soldier is ignored and the old view stays. Pending upgrade state is cleared because
    /// it belongs to the previous soldier.
    /// </summary>
    public void RefreshContent(SoldierData sd) {
        if (sd == null) return;

        _data = sd;
        _tempData = null;
        _newSkill = null;

        Card.RefreshContent(sd);
        if (_tab == 0) RefreshPanel1(sd);
        else RefreshPanel2(sd);
    }

    void RefreshPanel1(SoldierData sd) {
        RefreshBase(sd);
        RefreshStar(sd.id, sd.star);
        RefreshQuality(sd.id, sd.quality);
        RefreshLevel(sd.id, sd.exp, sd.level);
    }

    void RefreshBase(SoldierData sd) {
        LbFight.text = sd.fight.ToString();
        LbNormal.text = Specials.FormatNormalProperties(sd);
        Specials.FormatSpecialProperties(sd);
    }

    /// <summary>
    /// Stars stop at 5. The cost row is the entry at the current star, and the button is enabled
    /// only when the owned item count reaches the cost; gold is checked later on click. Example: 3
    /// owned of 10 needed gives "3/10", a slider at 0.3 and a disabled button.
    /// </summary>
    void RefreshStar(int id, int star) {
        if (id <= 0 || star <= 0) return;

        ResCtrlSystem res_ctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
        CItemSystem item_sys = CGameRoot.GetGameSystem<CItemSystem>();

        if (star < 5) {            
            conf.ResRaiderStarUpConf conf = res_ctrl.resRaiderStarCost.GetRecord(id);
            conf.ResRaiderAttrUp sud = conf.astStarUpCost[star];
            int need_num = sud.iObjCost;
            ItemDB idb = item_sys.GetItemDBByID(sud.iObjID);
            if (idb != null) {
                LbStarProgress.text = idb.wNum.ToString() + "/" + need_num.ToString();
                if (idb.wNum < need_num) {
                    StarProgress.value = idb.wNum / (float)need_num;
                    BtnUpgradeStar.isEnabled = false;
                }
                else {
                    StarProgress.value = 1;
                    BtnUpgradeStar.isEnabled = true;
                }
            }
            else {
                LbStarProgress.text = "0/" + need_num.ToString();
                StarProgress.value = 0;
                BtnUpgradeStar.isEnabled = false;
            }

            _needMoneyForStar = sud.iGoldenCost;
            ShowFullLevelIcon(FullStar, false);
        }
        else {
            _needMoneyForStar = 0;
            ShowFullLevelIcon(FullStar, true);
        }
    }

    void RefreshQuality(int id, int quality) {
        if (id <= 0 || quality <= 0) return;

        ResCtrlSystem res_ctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
        CItemSystem item_sys = CGameRoot.GetGameSystem<CItemSystem>();

        // Quality stops at 10. The icon shows the cost item, and its frame takes the grade of the
        // next quality: quality 4 looks up 5, which SoliderQuality2Item maps to 3.
        if (quality < 10) {
            conf.ResRaiderRankUpConf conf = res_ctrl.resRaiderRankCost.GetRecord(id);
            conf.ResRaiderAttrUp sud = conf.astRankUpCost[quality];
            conf.ResItem item = item_sys.GetItemFromTableByID(sud.iObjID);
            if (item != null) {
                string item_res = Common.UTF8ByteToString(item.szIconAtlas);
                QualityIcon.atlas = UIResPool.GetInstance().GetAtlas(item_res);
                QualityIcon.spriteName = Common.UTF8ByteToString(item.szIcon);
                Transform frame = QualityIcon.transform.FindChild("frame");
                if (frame != null) {
                    frame.GetComponent<UISprite>().spriteName = CItemSystem.GetItemQualitySpriteName(this.SoliderQuality2Item(quality + 1));
                }
            }
            int need_num = sud.iObjCost;
            ItemDB idb = item_sys.GetItemDBByID(sud.iObjID);
            if (idb != null) {
                LbQualityProgress.text = idb.wNum.ToString() + "/" + need_num.ToString();
                if (idb.wNum < need_num) {
                    QualityProgress.value = idb.wNum / (float)need_num;
                    BtnUpgradeQuality.isEnabled = false;
                }
                else {
                    QualityProgress.value = 1;
                    BtnUpgradeQuality.isEnabled = true;
                }
            }
            else {
                LbQualityProgress.text = "0/" + need_num.ToString();
                QualityProgress.value = 0;
                BtnUpgradeQuality.isEnabled = false;
            }

            _needMoneyForQuality = sud.iGoldenCost;
            ShowFullLevelIcon(FullQuality, false);
        }
        else {
            _needMoneyForQuality = 0;
            ShowFullLevelIcon(FullQuality, true);
        }
    }

    /// <summary>
    /// Levels stop at 90. The config row is keyed by the next level and iXp is the experience it
    /// needs, so exp 150 with iXp 600 sets the slider to 0.25. If the row is missing, label and
    /// slider keep their old values.
    /// </summary>
    void RefreshLevel(int id, int exp, int level) {
        ResCtrlSystem res_ctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (level < 90) {
            conf.ResRaiderLevelUpConf conf = res_ctrl.resRaiderLevelCost.GetRecord(level + 1);
            if (conf != null) {
                LbLevelProgress.text = "Lv." + level.ToString();
                LevelProgress.value = exp / (float)conf.iXp;
            }

            ShowFullLevelIcon(FullLevel, false);
        }
        else {
            ShowFullLevelIcon(FullLevel, true);
        }
    }

    /// <summary>
    /// The four skill cells are created once, on the first call with a prefab set; without a prefab
    /// nothing is refreshed.
    /// </summary>
    void RefreshPanel2(SoldierData sd) {
        RefreshBase(sd);
        if (_skills == null || _skills.Length == 0) {
            if (PrefabSkillUpgradeCell == null) return;

            _skills = new SoldierSkillUpgradeCell[4];
            GameObject go = null;
            for (int i = 0; i < 4; ++i) {
                go = GameObject.Instantiate(PrefabSkillUpgradeCell) as GameObject;
                go.transform.parent = SkillTable.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                _skills[i] = go.GetComponent<SoldierSkillUpgradeCell>();
                _skills[i].Index = i;
            }
            SkillTable.Reposition();
        }

        for (int i = 0; i < _skills.Length; ++i) RefreshSkillCell(i);
    }

    void RefreshSkillCell(int i) {
        if (i < 0 || i >= 4) return;

        // A missing skill array or an empty slot shows as SkillID 0.
        if (_data.skills == null || i >= _data.skills.Length || _data.skills[i] == null) {
            _skills[i].SkillID = 0;
        }
        else {
            _skills[i].SoldierId = _data.id;
            _skills[i].Level = _data.skills[i].nLevel;
            _skills[i].SkillID = _data.skills[i].iID;
            _skills[i].Quality = _data.quality;
        }
    }

    /// <summary>
    /// Toggles the siblings of t: the child named "Full" follows flag, "bk" is left alone, and
    /// every other sibling, t included unless it carries one of those names, gets the opposite.
    /// </summary>
    void ShowFullLevelIcon(Transform t, bool flag) {
        if (t == null) return;

        Transform parent = t.parent;
        Transform child = null;

        if (parent == null) return;

        for (int i = 0; i < parent.childCount; ++i) {
            child = parent.GetChild(i);
            if(child.name == "bk") continue;
            if (child.name == "Full") {
                NGUITools.SetActive(child.gameObject, flag);
            }
            else {
                NGUITools.SetActive(child.gameObject, !flag);
            }
        }
    }

    /// <summary>
    /// The toggle also fires when unchecked; only the checked one switches tabs. groupStop 0 picks
    /// tab 0 and any other value tab 1.
    /// </summary>
    public void OnTabActive() {
        UIToggle target = UIToggle.current;
        if (target.value == false) return;

        if (target.groupStop == 0) {
            NGUITools.SetActive(GroupBase.gameObject, true);
            NGUITools.SetActive(Group1.gameObject, true);
            NGUITools.SetActive(Group2.gameObject, false);
            _tab = 0;
            RefreshPanel1(_data);
        }
        else {
            NGUITools.SetActive(GroupBase.gameObject, true);
            NGUITools.SetActive(Group1.gameObject, false);
            NGUITools.SetActive(Group2.gameObject, true);
            _tab = 1;
            RefreshPanel2(_data);
        }
    }

    public void OnClickUpgradeStar() {
        // CheckMoney opens the gold purchase screen when gold is short.
        if (!CheckMoney(_needMoneyForStar)) return;
        MessageBox.ShowSoldierUpStar(_data, OnConfirmUpgradeStar);
    }

    void OnConfirmUpgradeStar(GameObject go) {
        CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
        sys.SendUpgradeStarMessage(_data.id);
        // The snapshot is taken after sending, but before any reply can be handled, so it still
        // holds the pre-upgrade values.
        _tempData = _data.CloneAttr();
    }

    public void OnClickUpgradeQuality() {
        if (!CheckMoney(_needMoneyForQuality)) return;
        MessageBox.ShowSoldierUpQuality(_data, OnConfirmUpgradeQuality);
    }

    void OnConfirmUpgradeQuality(GameObject go) {
        CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
        sys.SendUpgradeQualityMessage(_data.id);
        _tempData = _data.CloneAttr();
        _newSkill = null;
    }

    /// <summary>
    /// The material panel is created once at a fixed local offset and hides the base and progress
    /// groups while open; OnSelectPanelClosed destroys it and shows them again.
    /// </summary>
    public void OnClickUpgradeLevel() {
        if (_stuffPanel == null && PrefabStuffPanel != null) {
            GameObject go = GameObject.Instantiate(PrefabStuffPanel) as GameObject;
            go.transform.parent = transform;
            go.transform.localPosition = new Vector3(148, -2, 0);
            go.transform.localScale = Vector3.one;
            _stuffPanel = go.GetComponent<SoldierStuffPanel>();
        }

        if (_stuffPanel != null) {
            _stuffPanel.RefreshContent(_data.id, _data.exp, _data.level);
            NGUITools.SetActive(_stuffPanel.gameObject, true);
            NGUITools.SetActive(this.GroupBase, false);
            NGUITools.SetActive(this.Group1, false);
        }
    }

    /// <summary>
    /// Opens the source screen for the item the next star costs; nothing happens at 5 stars.
    /// </summary>
    public void OnClickIcon1() {
        ResCtrlSystem res_ctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (_data.star < 5) {
            conf.ResRaiderStarUpConf conf = res_ctrl.resRaiderStarCost.GetRecord(_data.id);
            conf.ResRaiderAttrUp sud = conf.astStarUpCost[_data.star];
            GUIControl.instance.ShowGUI(GUIState.ARMGETWAY, true);
            if (TankArmGetWayUI.instance != null) {
                TankArmGetWayUI.instance.UpdateUI(sud.iObjID);
            }
        }
    }

    /// <summary>
    /// Same as OnClickIcon1 for the item the next quality step costs; nothing happens at quality
    /// 10.
    /// </summary>
    public void OnClickIcon2() {
        ResCtrlSystem res_ctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (_data.quality < 10) {
            conf.ResRaiderRankUpConf conf = res_ctrl.resRaiderRankCost.GetRecord(_data.id);
            conf.ResRaiderAttrUp sud = conf.astRankUpCost[_data.quality];
            GUIControl.instance.ShowGUI(GUIState.ARMGETWAY, true);
            if (TankArmGetWayUI.instance != null) {
                TankArmGetWayUI.instance.UpdateUI(sud.iObjID);
            }
        }
    }

    public void OnClickLeftArrow() {
        this.Scroll(true);
    }

    public void OnClickRightArrow() {
        this.Scroll(false);
    }

    /// <summary>
    /// Only the first slot holding skillId is used. A skill is capped at level 90 and at the
    /// soldier's own level. The cost config id packs soldier id, one-based slot and next level:
    /// soldier 12, slot index 1, level 5 gives 12*100+2 = 1202, then 1202*1000+6 = 1202006. A
    /// missing record stops silently.
    /// </summary>
    void OnClickUpgradeSkill(int skillId) {
        if (_data == null || _data.skills == null) return;
        ResCtrlSystem res_ctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
        for (int i = 0; i < 4; ++i) {
            if (_data.skills[i] != null && _data.skills[i].iID == skillId) {
                int curr_level = _data.skills[i].nLevel;
                if (curr_level >= 90) {
                    MessageBox.ShowBox(string.Empty, "技能已经升到顶级了");
                    return;
                }
                if (curr_level >= _data.level) {
                    MessageBox.ShowBox(string.Empty, "技能等级不能超过奇兵等级");
                    return;
                }

                int conf_id = _data.id * 100 + (i + 1);
                conf_id = conf_id * 1000 + (curr_level + 1);
                conf.ResRaiderSkillUpConf conf = res_ctrl.resRaiderSkillLevelCost.GetRecord(conf_id);
                if (conf == null) return;
                if (!CheckMoney(conf.iCost)) return;

                CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
                sys.SendUpgradeSkillMessage(_data.id, skillId, curr_level, curr_level + 1);
                break;
            }
        }
    }

    void OnSelectPanelClosed() {
        Destroy(_stuffPanel.gameObject);
        _stuffPanel = null;
        NGUITools.SetActive(this.GroupBase, true);
        NGUITools.SetActive(this.Group1, true);
    }

    /// <summary>
    /// The star popup is parented next to this panel and receives the snapshot and the current
    /// data.
    /// </summary>
    void OnSvrStarUp(SoldierData sd) {
        RefreshBase(_data);
        if (_tab == 0) RefreshStar(_data.id, _data.star);
        Card.UpgradeStar(_data.star);
        if (PrefabStarUpResult != null) {
            GameObject go = GameObject.Instantiate(PrefabStarUpResult) as GameObject;
            go.transform.parent = transform.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            SoldierStarUpResult comp = go.GetComponent <SoldierStarUpResult>();
            comp.ShowResult(_tempData, _data);
        }
    }

    void OnSvrQualityUp(SoldierData sd) {
        RefreshBase(_data);
        if (_tab == 0) RefreshQuality(_data.id, _data.quality);
        else RefreshPanel2(_data);
        Card.UpgradeQuality(_data);
        if (PrefabQualityUpResult != null) {
            GameObject go = GameObject.Instantiate(PrefabQualityUpResult) as GameObject;
            go.transform.parent = transform.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            SoldierQualityUpResult comp = go.GetComponent<SoldierQualityUpResult>();
            comp.ShowResult(_tempData, _data);
            // 0 is passed when no new skill was reported.
            if (_newSkill != null) comp.ShowNewSkill(_newSkill.iID);
            else comp.ShowNewSkill(0);
        }
    }

    void OnSvrSkillGet(SkillDB sdb) {
        _newSkill = sdb;
    }

    /// <summary>
    /// rid is not read; the cell whose SkillID matches sid is refreshed, and one notice is shown.
    /// </summary>
    void OnSvrSkillLevelUp(int rid, int sid) {
        for (int i = 0; i < _skills.Length; ++i) {
            if (_data.skills == null || _data.skills[i] == null) continue;
            if (_skills[i].SkillID == sid) {
                RefreshSkillCell(i);
                SysNotice.instance.AddNotice("恭喜，奇兵技能升级成功！");
                break;
            }
        }
    }

    void OnSvrLevelUp(SoldierData sd) {
        // Events for other soldiers are ignored.
        if (sd != null && _data != null && sd.id == _data.id) {
            RefreshBase(_data);
            if (_tab == 0) RefreshLevel(_data.id, _data.exp, _data.level);
        }
    }

    void Scroll(bool left) {
        if (_data == null) return;
        
        CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
        List<SoldierData> soldiers = new List<SoldierData>();
        // Tank order follows raider slots and skips empty ids; the all-soldiers list is sorted
        // with SoldierData.SortSoldier.
        if (ScrollInTank > 0) {
            CTankRoleSystem tank_sys = CGameRoot.GetGameSystem<CTankRoleSystem>();
            TankRoleDB trdb = tank_sys.GetTankRoleInfoByID(ScrollInTank);
            if (trdb == null) return;

            RaiderDB rdb = null;
            for (int i = 0; i < trdb.bRaiderNum; ++i) {
                rdb = trdb.astRaiderList[i];
                if (rdb == null) continue;
                if (rdb.iID == 0) continue;                
                soldiers.Add(sys.GetActiveDataByID(rdb.iID));
            }
        }
        else {
            for (int i = 0; i < sys.ActiveSoldierNum; ++i) {
                soldiers.Add(sys.GetActiveDataByIndex(i));
            }
            soldiers.Sort(SoldierData.SortSoldier);
        }

        int pos = -1;
        for (int i = 0; i < soldiers.Count; ++i) {
            if (_data.id == soldiers[i].id) {
                pos = i;
                break;
            }
        }

        // If the current soldier is not in the list, nothing changes.
        if (pos == -1) return;

        // Wraps at both ends: with three soldiers, left from 0 goes to 2 and right from 2 goes to
        // 0.
        pos += left ? -1 : 1;
        if(pos >= soldiers.Count) 
            pos = 0;
        else if (pos < 0) 
            pos = soldiers.Count - 1;

        this.RefreshContent(soldiers[pos]);
    }

    bool CheckMoney(int cost) {
        CPlayerSystem sys = CGameRoot.GetGameSystem<CPlayerSystem>();
        if (sys.roleData.iGold < cost) {
            GUIControl.instance.ShowGUI(GUIState.BUYGOLD, true);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Maps soldier quality to item grade: 1→1, 2→2, 3–5→3, 6–9→4, and any other value, 0 and 10
    /// included, →5.
    /// </summary>
    int SoliderQuality2Item(int quality) {
        if (quality == 1)
            return 1;
        else if (quality == 2)
            return 2;
        else if (quality >= 3 && quality <= 5)
            return 3;
        else if (quality >= 6 && quality <= 9)
            return 4;
        else
            return 5;
    }
}
