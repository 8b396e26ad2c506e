/*
 * Keeps the client's copy of the player's tanks (TankRoleDB records) and the id of the tank chosen
 * to fight. It sends tank operations (activate, choose to fight, level up, rank up, star up) to
 * the server and applies the server's replies when they arrive as events. SysInitial registers the
 * event handlers and creates the list, and InitializeData then fills it from a full snapshot. The
 * reply handlers, the battle-end handler and the raider methods edit those same records in place,
 * then broadcast through Messenger or open result screens. Read-side methods combine ResCtrlSystem
 * tables with arm and soldier system data into attribute arrays and fight power.
 */
using cs;
using System.Collections.Generic;
using System;
using conf;
using UnityEngine;
using System.Text;
/// <summary>
/// Registered as a CGameSystem; the static instance is assigned in SysInitial, and every tank
/// lookup below searches the one shared list.
/// </summary>
public class CTankRoleSystem : CGameSystem
{
    /// <summary>
    /// Tank id treated as the starting tank: activating it adds the record but opens no card screen
    /// and sends no "TankRoleUpdate" broadcast.
    /// </summary>
    private const int INIT_TANKROLE_ID = 1;
    /// <summary>
    /// Assigned in SysInitial, so it stays null until the system has been initialised.
    /// </summary>
    public static CTankRoleSystem instance;

    /// <summary>
    /// Id of the tank chosen to fight; set by InitializeData and by a successful SEL_FIGHT reply,
    /// and read by IsTankRoleFighting, UpdateTankRoleAttr and the weapon and resource lookups.
    /// </summary>
    private int m_iFightTankRoleID;
    /// <summary>
    /// Owned tank records in snapshot order, with activations appended at the end; created in
    /// SysInitial, so InitializeData must not run before it. Lookups hand out the stored objects
    /// themselves, so field writes by callers change this list.
    /// </summary>
    private List<TankRoleDB> m_TankRoleList;
    private int m_CurSelectTankID;

    public int CurSelectTankID
    {
        get { return m_CurSelectTankID; }
        set { m_CurSelectTankID = value; }
    }

    /// <summary>
    /// Both are fetched from CGameRoot in SysInitial; every send below goes through m_Network and
    /// every table lookup through m_ResSystem.
    /// </summary>
    private INetworkSystem m_Network;
    private ResCtrlSystem m_ResSystem;

    public int FightTankRoleID
    {
        get
        {
            return m_iFightTankRoleID;
        }
    }

    public override void SysInitial()
    {
        instance = this;
        IsSysEnable = true;
        szSysName = this.GetType().ToString();

        // Handlers are keyed by command type, and each one expects the server packet as a
        // CSSvrPkgBody in eventValue.
        EventDispatcher dispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
        dispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_TANKROLE_OP, OnTankRoleSysNetCmd);
        dispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_BATTLE, OnBattleEnd);
        dispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_DECOMPOSE_TANK_ITEM, OnDecomposeTankItem);

        m_TankRoleList = new List<TankRoleDB>();
        m_Network = CGameRoot.GetGameSystem<NetworkSystem>();
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
    }

    public override void SysUpdate()
    {
    }

    public void SendTankRoleActiveMsg(int iTankRoleID)
    {
        // Builds a TANKROLE_OP packet with op ACTIVE. The op-data part is constructed for the same
        // op before iTankID is set, and the reply comes back through OnTankRoleSysNetCmd.
        CSCltPkgBody msgBody = new CSCltPkgBody();
        msgBody.construct((int)CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        msgBody.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE;
        msgBody.stTankRole.stTankRoleOpData.construct((int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE);
        msgBody.stTankRole.stTankRoleOpData.iTankID = iTankRoleID;

        m_Network.SendMsg(msgBody, CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
    }

    public void SendTankRoleFightMsg(int iTankRoleID)
    {
        // Same packet shape as activation, but the id goes into iSelFightTankID; the local fight
        // id changes only when the server's reply arrives.
        CSCltPkgBody msgBody = new CSCltPkgBody();
        msgBody.construct((int)CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        msgBody.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_SEL_FIGHT;
        msgBody.stTankRole.stTankRoleOpData.construct((int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_SEL_FIGHT);
        msgBody.stTankRole.stTankRoleOpData.iSelFightTankID = iTankRoleID;

        m_Network.SendMsg(msgBody, CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
    }

    public void SendTankRoleLevelUpMsg(int iTankRoleID, List<ItemDB> items)
    {
        // Level-up request listing the items spent as experience; the server's reply is applied by
        // OnTankRoleLevelUpHandle.
        CSCltPkgBody msgBody = new CSCltPkgBody();
        msgBody.construct((int)CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        msgBody.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_LEVEL_UP;
        msgBody.stTankRole.stTankRoleOpData.construct((int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_LEVEL_UP);
        msgBody.stTankRole.stTankRoleOpData.stLevelUp.iTankRoleID = iTankRoleID;
        msgBody.stTankRole.stTankRoleOpData.stLevelUp.nCostCount = (short)items.Count;

        // Cost entries are written into the packet's own astCostList array. The loop copies at
        // most as many entries as that array holds, taking the resource id and count from each
        // ItemDB and fixing iInstID at -1. For example, three items and a ten-slot array fill
        // slots 0 to 2.
        CSItemID[] itemIDs = msgBody.stTankRole.stTankRoleOpData.stLevelUp.astCostList;

        int maxCount = itemIDs.Length;

        for (int i = 0; i < items.Count && i < maxCount; i++)
        {
            itemIDs[i].iResID = items[i].iID;
            itemIDs[i].iInstID = -1;
            itemIDs[i].wNum = items[i].wNum;
        }

        m_Network.SendMsg(msgBody, CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
    }

    public void SendTankRoleRankUpMsg(int iTankRoleID, int iFromVal, int iToVal)
    {
        // The before and target values are narrowed to short, so they must fit that range; the
        // server's target value is what OnTankRoleRankUpHandle stores as the new rank.
        CSCltPkgBody msgBody = new CSCltPkgBody();
        msgBody.construct((int)CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        msgBody.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_RANK_UP;
        msgBody.stTankRole.stTankRoleOpData.construct((int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_RANK_UP);

        msgBody.stTankRole.stTankRoleOpData.stRankUp.iTankRoleID = iTankRoleID;
        msgBody.stTankRole.stTankRoleOpData.stRankUp.nBeforeValue = (short)iFromVal;
        msgBody.stTankRole.stTankRoleOpData.stRankUp.nTargetValue = (short)iToVal;

        m_Network.SendMsg(msgBody, CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
    }

    public void SendTankRoleStarUpMsg(int iTankRoleID, int iFromVal, int iToVal)
    {
        // Mirrors the rank-up request, using the stStarUp part; the reply's target value becomes
        // the stored star level.
        CSCltPkgBody msgBody = new CSCltPkgBody();
        msgBody.construct((int)CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
        msgBody.stTankRole.chOp = (sbyte)CS_TANKROLE_OP_TYPE.CS_TANKROLE_STAR_UP;
        msgBody.stTankRole.stTankRoleOpData.construct((int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_STAR_UP);

        msgBody.stTankRole.stTankRoleOpData.stStarUp.iTankRoleID = iTankRoleID;
        msgBody.stTankRole.stTankRoleOpData.stStarUp.nBeforeValue = (short)iFromVal;
        msgBody.stTankRole.stTankRoleOpData.stStarUp.nTargetValue = (short)iToVal;

        m_Network.SendMsg(msgBody, CS_CMD_TYPE.CS_CMD_TANKROLE_OP);
    }

    private HandleEventReturns OnTankRoleSysNetCmd(EventBase eb)
    {
        // The cast is direct, so eventValue must be a CSSvrPkgBody; the id check returns early for
        // any other command id.
        CSSvrPkgBody svrPkg = (CSSvrPkgBody)eb.eventValue;
        if (eb.iEventID != (int)(CS_CMD_TYPE.CS_CMD_TANKROLE_OP))
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }

        // A nonzero error code is shown to the player through SysNotice, and no local record
        // changes.
        if (svrPkg.stTankRole.wEno != 0)
        {
            Debug.Log("OnTankRoleSysNetCmd wEno = " + svrPkg.stTankRole.wEno);
            SysNotice.instance.AddNotice(svrPkg.stTankRole.wEno);
            return HandleEventReturns.EVENT_CONTINUE;
        }

        // Reply data is read from stItemOpData, and ops other than the five listed are ignored.
        // Each success plays its sound before the local record is updated.
        switch (svrPkg.stTankRole.chOp)
        {
            case (int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_ACTIVE:
                {
                    AudioManager.instance.PlayEffectSoundByType(ClipType.TANKUNLOCK, false);
                    OnTankRoleActiveHandle(svrPkg.stTankRole.stItemOpData.stActive);
                }
                break;
            case (int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_SEL_FIGHT:
                OnTankRoleFightHandle(svrPkg.stTankRole.stItemOpData.iSelFightTankID);
                break;
            case (int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_LEVEL_UP:
                AudioManager.instance.PlayEffectSoundByType(ClipType.LEVELUP, false);
                OnTankRoleLevelUpHandle(svrPkg.stTankRole.stItemOpData.stLevelUp);
                break;
            case (int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_RANK_UP:
                AudioManager.instance.PlayEffectSoundByType(ClipType.UPGRADESUC, false);
                OnTankRoleRankUpHandle(svrPkg.stTankRole.stItemOpData.stRankUp);
                break;
            case (int)CS_TANKROLE_OP_TYPE.CS_TANKROLE_STAR_UP:
                AudioManager.instance.PlayEffectSoundByType(ClipType.UPGRADESUC, false);
                OnTankRoleStarUpHandle(svrPkg.stTankRole.stItemOpData.stStarUp);
                break;
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    private HandleEventReturns OnBattleEnd(EventBase eb)
    {
        // Uses as rather than a cast, so a non-packet value is simply ignored. Only a successful
        // END op of the battle command carries tank experience to apply.
        CSSvrPkgBody svrPkg = eb.eventValue as CSSvrPkgBody;
        if (svrPkg == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }
        CSBattleS battleBody = svrPkg.stBattle;

        if (battleBody.nEno == 0 && CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END == (CS_BATTLE_CMD_TYPE)battleBody.chOp)
        {
            UpdateTankRoleBattleInfo(battleBody.stBattleData.stBattleEnd.stTankRole);
        }
        return HandleEventReturns.EVENT_CONTINUE;
    }

    private HandleEventReturns OnDecomposeTankItem(EventBase eb)
    {
        // Successful decompose replies open the whole-card screen with the reply's op and data,
        // except when the source is DECOMPOSE_SOURCE_ACTIVE.
        CSSvrPkgBody svrPkg = eb.eventValue as CSSvrPkgBody;
        if (svrPkg == null)
        {
            return HandleEventReturns.EVENT_CONTINUE;
        }
        CSDecomposeTankItemS svrData = svrPkg.stDecomposeTankItem;

        if (svrData.wEno == 0 && svrData.stDecomposeTankItemData.bSource != (int)DECOMPOSE_SOURCE.DECOMPOSE_SOURCE_ACTIVE)
        {
            GameObject go = GUIControl.instance.ShowGUI(GUIState.GETWHOLECARD, true);
            WholeCardLoot wc = go.GetComponent<WholeCardLoot>();
            if (wc != null)
            {
                wc.SetDecomposeData(svrData.chOp, svrData.stDecomposeTankItemData);
            }
        }
        return HandleEventReturns.EVENT_CONTINUE;
    }

    // initial function
    public void InitializeData(TankRoleListDataDB data)
    {
        // Replaces the whole local state from a snapshot. The fight id is set first, then the list
        // is cleared and refilled with the first wTankNum entries of astTankList, so any entries
        // past that count are ignored.
        m_iFightTankRoleID = data.iSelFightTankRoleID;
        m_TankRoleList.Clear();
        for (int i = 0; i < data.wTankNum; i++)
        {
            m_TankRoleList.Add(data.astTankList[i]);
        }
    }

    private HandleEventReturns OnTankRoleActiveHandle(CSTankActiveS data)
    {
        // The activated record is appended as received, so its index is the old Count. For the
        // starting tank nothing else happens. For any other tank, the card screen opens unless the
        // source is DECOMPOSE_SOURCE_ACTIVE, and "TankRoleUpdate" is broadcast in both cases.
        int iTankRoleId = data.stActivedTankRole.iID;

        m_TankRoleList.Add(data.stActivedTankRole);
        if (iTankRoleId != INIT_TANKROLE_ID)
        {
            if (data.bSource != (int)DECOMPOSE_SOURCE.DECOMPOSE_SOURCE_ACTIVE)
            {

                GameObject go = GUIControl.instance.ShowGUI(GUIState.GETWHOLECARD, true);
                WholeCardLoot wc = go.GetComponent<WholeCardLoot>();
                if (wc != null)
                {
                    wc.ActiveTank(data.stActivedTankRole);
                }
            }
            Messenger.Broadcast<int>("TankRoleUpdate", iTankRoleId);
        }
        return HandleEventReturns.EVENT_CONTINUE;
    }

    private HandleEventReturns OnTankRoleFightHandle(int iTankRoleID)
    {
        // Only the id changes here; UpdateTankRoleAttr is the method that pushes the fighting
        // tank's attributes into the player's AttrData.
        m_iFightTankRoleID = iTankRoleID;
        Messenger.Broadcast<int>("TankRoleUpdate", iTankRoleID);

        return HandleEventReturns.EVENT_CONTINUE;
    }

    private HandleEventReturns OnTankRoleLevelUpHandle(CSLevelUpS stData)
    {
        // The stored record is edited in place with the new level and experience. The
        // "TankRoleLevelUp" broadcast goes out even when the id is not found locally.
        TankRoleDB roleDB = GetTankRoleInfoByID(stData.iTankRoleID);
        if (roleDB != null)
        {
            roleDB.nLevel = stData.nAfterLevel;
            roleDB.iXp = stData.nXP;
        }
        Messenger.Broadcast<int>("TankRoleLevelUp", stData.iTankRoleID);

        return HandleEventReturns.EVENT_CONTINUE;
    }

    private HandleEventReturns OnTankRoleRankUpHandle(CSPowerUpS stData)
    {
        // Rank becomes the server's target value narrowed to sbyte. The result screen is opened
        // before TankRoleRankUpOkUI.instance is asked to show this tank, and the broadcast
        // follows.
        TankRoleDB roleDB = GetTankRoleInfoByID(stData.iTankRoleID);
        if (roleDB != null)
        {
            roleDB.chRank = (sbyte)stData.nTargetValue;
        }

        GUIControl.instance.ShowGUI(GUIState.TANKROLERANKUPOK, true);
        TankRoleRankUpOkUI.instance.UpdateUI(stData.iTankRoleID);

        Messenger.Broadcast<int>("TankRoleUpdate", stData.iTankRoleID);

        return HandleEventReturns.EVENT_CONTINUE;
    }

    private HandleEventReturns OnTankRoleStarUpHandle(CSPowerUpS stData)
    {
        // Same sequence as rank-up, but the target value becomes chStar and the star result screen
        // is used.
        TankRoleDB roleDB = GetTankRoleInfoByID(stData.iTankRoleID);
        if (roleDB != null)
        {
            roleDB.chStar = (sbyte)stData.nTargetValue;
        }

        GUIControl.instance.ShowGUI(GUIState.TANKROLESTARUPOK, true);
        TankRoleStarUpOkUI.instance.UpdateUI(stData.iTankRoleID);
        Messenger.Broadcast<int>("TankRoleUpdate", stData.iTankRoleID);

        return HandleEventReturns.EVENT_CONTINUE;
    }

    private void UpdateTankRoleBattleInfo(TankRoleDB newTankRole)
    {
        // Finds the local record with the same id. If it is the fighting tank, BattleVictory
        // receives the old and new records before the old one is overwritten, so it sees the
        // pre-battle values. Only iXp and nLevel are copied, leaving rank, star and the rest
        // unchanged. An id not in the list changes nothing.
        if (newTankRole == null)
        {
            return;
        }
        for (int i = 0; i < m_TankRoleList.Count; i++)
        {
            if (m_TankRoleList[i].iID == newTankRole.iID)
            {
                if (IsTankRoleFighting(newTankRole.iID))
                {
                    if (!!BattleVictory.instance)
                    {
                        BattleVictory.instance.SetTankRoleXp(m_TankRoleList[i], newTankRole);
                    }
                }
                m_TankRoleList[i].iXp = newTankRole.iXp;
                m_TankRoleList[i].nLevel = newTankRole.nLevel;
                break;
            }
        }
    }

    // GET FUNCTION START
    // 获取坦克列表
    public List<TankRoleDB> GetTankRoleDBList()
    {
        // Returns the live list, not a copy, so callers that add or remove entries change this
        // system's state.
        return m_TankRoleList;
    }

    // 按坦克在表中的位置获得坦克信息
    public TankRoleDB GetTankRoleInfoByIndex(int index)
    {
        // Out-of-range indexes, including negatives, yield null rather than throwing.
        if (index >= 0 && index < m_TankRoleList.Count)
        {
            return m_TankRoleList[index];
        }
        return null;
    }

    // 获得坦克信息
    public TankRoleDB GetTankRoleInfoByID(int iTankID)
    {
        // Ids of zero or below return null at once, so a fight id of 0 finds no fighting tank.
        // Otherwise a linear search returns the first record with that id.
        if (iTankID <= 0)
        {
            return null;
        }
        for (int i = 0; i < m_TankRoleList.Count; ++i)
        {
            if (m_TankRoleList[i].iID == iTankID)
            {
                return m_TankRoleList[i];
            }
        }
        return null;
    }

    // 获取当前选择出战的坦克
    public TankRoleDB GetCurFightTankRoleInfo()
    {
        // Null when the fight id is not positive or that tank is not in the list.
        return GetTankRoleInfoByID(FightTankRoleID);
    }

    // 获得坦克在坦克列表中的下标
    public int GetTankRoleListIndex(int iTankID)
    {
        // Unlike GetTankRoleInfoByID, there is no id guard here; -1 means not found. The index
        // stays valid only until the list next changes.
        for (int i = 0; i < m_TankRoleList.Count; ++i)
        {
            if (m_TankRoleList[i].iID == iTankID)
            {
                return i;
            }
        }
        return -1;
    }

    // 坦克是否在出战
    public bool IsTankRoleFighting(int iTankID)
    {
        return iTankID == m_iFightTankRoleID;
    }

    // 获得当前出战坦克资源
    public ResTankRole GetCurFightTankRoleRes()
    {
        // Reads the configuration record rather than the owned record, so the fight id alone is
        // enough.
        return m_ResSystem.resTankRole.GetRecord(FightTankRoleID);
    }

    // 根据id和等级获得坦克学院上升属性表
    public ResTankRoleLevelConf GetTankRoleLevelRes(int iID, int iLevel)
    {
        // Level rows are keyed by tank id times 1000 plus level, so tank 12 at level 5 gives key
        // 12005. Keys stay distinct only while the level is below 1000. The rank and star lookups
        // below use the same key form.
        int key = iID * 1000 + iLevel;

        return m_ResSystem.resTankRoleLevel.GetRecord(key);
    }

    // 根据id和进阶等级获得坦克进阶上升属性表
    public ResTankRoleRankConf GetTankRoleRankRes(int iID, int iLevel)
    {
        int key = iID * 1000 + iLevel;
        return m_ResSystem.resTankRoleRank.GetRecord(key);
    }

    // 根据id和强化等级获得坦克强化上升属性表
    public ResTankRoleStarConf GetTankRoleStarRes(int iID, int iLevel)
    {
        int key = iID * 1000 + iLevel;
        return m_ResSystem.resTankRoleStar.GetRecord(key);
    }
    // 根据等级获得坦克升级经验表
    public ResTankRoleLevelCostConf GetTankRoleLevelCostRes(int iLevel)
    {
        // Keyed by level alone, so one table serves every tank.
        return m_ResSystem.resTankRoleLevelCost.GetRecord(iLevel);
    }

    // 根据tank id获得坦克进阶消耗表
    public ResTankRoleRankCostConf GetTankRoleRankCostRes(int iID)
    {
        return m_ResSystem.resTankRoleRankCost.GetRecord(iID);
    }
    // 根据tank id获得坦克强化消耗表
    public ResTankRoleStarCostConf GetTankRoleStarCostRes(int iID)
    {
        return m_ResSystem.resTankRoleStarCost.GetRecord(iID);
    }

    // 获得坦克进阶上升属性和进阶消耗资源
    public ResTankRoleAttrUp GetTankRoleRankUpCost(TankRoleDB roleDB)
    {
        // Returns the cost of the next rank from astRankUpCost, indexed by the current rank: a
        // tank at rank 3 gets entry 3. A null record, a missing cost table or a rank of 10 or more
        // returns null.
        if (roleDB == null)
        {
            return null;
        }
        ResTankRoleRankCostConf confCost = GetTankRoleRankCostRes(roleDB.iID);
        if (confCost != null && 10 > roleDB.chRank)
        {
            return confCost.astRankUpCost[roleDB.chRank];
        }

        return null;
    }

    // 获得坦克强化上升属性和资源
    public ResTankRoleAttrUp GetTankRoleStarUpCost(TankRoleDB roleDB)
    {
        // Same scheme as the rank cost, indexed by the current star and capped below 5: a tank at
        // star 4 reads entry 4, and at star 5 it gets null.
        if (roleDB == null)
        {
            return null;
        }
        ResTankRoleStarCostConf confCost = GetTankRoleStarCostRes(roleDB.iID);
        if (confCost != null && 5 > roleDB.chStar)
        {
            return confCost.astStarUpCost[roleDB.chStar];
        }
        return null;
    }

    // 更新坦克属性
    public void UpdateTankRoleAttr()
    {
        // Computes the fighting tank's attributes and writes each one into the player's AttrData
        // under the TANKROLE_ATTR source with ADD calculation, one call per attribute index. The
        // arm system then refreshes its own attributes. If the fight tank is not owned, every
        // value written is zero.
        CPlayerSystem player = CGameRoot.GetGameSystem<CPlayerSystem>();
        AttrData attrData = player.GetAttrData();
        int[] attrValue;
        GetTankRoleAttrValue(m_iFightTankRoleID, out attrValue);
        for (int i = 0; i < attrValue.Length; i++)
        {
            attrData.SetAttrUnitValue((BASE_ATTR_TYPE)i,
                                        ATTR_UNIT_SOURCE_TYPE.TANKROLE_ATTR,
                                        0,
                                        ATTR_CALC_TYPE.ADD_CALC_TYPE,
                                        attrValue[i]);
        }
        CTankArmSystem.instance.UpdateTankArmAttr();
    }

    // 获取坦克属性值
    public void GetTankRoleAttrValue(int iTankID, out int[] Attrs)
    {
        // An unknown tank gives an all-zero array of ATTR_MAX length, so callers can always index
        // it. Otherwise the stored level, rank and star select the table rows.
        TankRoleDB tankRoleDB = GetTankRoleInfoByID(iTankID);

        if (tankRoleDB == null)
        {
            Attrs = new int[(int)BASE_ATTR_TYPE.ATTR_MAX];
            return;
        }

        GetTankRoleAttrs(iTankID, out Attrs, tankRoleDB.nLevel, tankRoleDB.chRank, tankRoleDB.chStar);
    }

    // 获取坦克属性值
    public void GetTankRoleAttrs(int iTankID, out int[] Attrs, int iLevel = 1, int iRankLv = 1, int iStarLv = 1)
    {
        // If any of the three rows is missing, the result stays all zeros. Otherwise each
        // attribute is the level value times the star value divided by 1000, truncated, plus the
        // rank value. For example, level 500, star 1200 and rank 30 give 500 * 1200 / 1000 + 30 =
        // 630, so the star value acts as a per-mille multiplier. The defaults of 1 apply when
        // callers omit the levels.
        Attrs = new int[(int)BASE_ATTR_TYPE.ATTR_MAX];

        ResTankRoleLevelConf confLevel = GetTankRoleLevelRes(iTankID, iLevel);
        ResTankRoleRankConf confRank = GetTankRoleRankRes(iTankID, iRankLv);
        ResTankRoleStarConf confStar = GetTankRoleStarRes(iTankID, iStarLv);

        if (confLevel == null || confRank == null || confStar == null)
        {
            return;
        }

        for (int i = 0; i < (int)BASE_ATTR_TYPE.ATTR_MAX; i++)
        {
            Attrs[i] = (int)(confLevel.Attr[i] * confStar.Attr[i] / 1000.0f) + confRank.Attr[i];
        }
    }
    // 获取坦克总属性(坦克 + 战车 + 士兵)
    public void GetTotalAttrs(int iTankID, out int[] totalAttrs)
    {
        // Sums three parts index by index: the tank's own attributes, then the arm system's totals
        // and the soldier system's values for this tank. Each of the last two is added only when
        // that system is registered.
        totalAttrs = new int[(int)cs.BASE_ATTR_TYPE.ATTR_MAX];

        int[] tankAttrs;
        GetTankRoleAttrValue(iTankID, out tankAttrs);
        Common.IntArrayAdd(ref totalAttrs, tankAttrs);

        CTankArmSystem armSystem = CGameRoot.GetGameSystem<CTankArmSystem>();
        if (armSystem != null)
        {
            int[] armAttrs;
            armSystem.GetTankTotalArmAttrs(iTankID, out armAttrs);
            Common.IntArrayAdd(ref totalAttrs, armAttrs);
        }

        CSoldierSystem soldierSystem = CGameRoot.GetGameSystem<CSoldierSystem>();
        if (soldierSystem != null)
        {
            int[] soldierAttrs = new int[(int)cs.BASE_ATTR_TYPE.ATTR_MAX];
            for (int i = 0; i < soldierAttrs.Length; i++)
            {
                // The soldier system is asked one attribute at a time, with the index cast to
                // BASE_ATTR_TYPE.
                soldierAttrs[i] = soldierSystem.GetPropertys(iTankID, (cs.BASE_ATTR_TYPE)i);
            }
            Common.IntArrayAdd(ref totalAttrs, soldierAttrs);
        }
    }

    // 获取坦克属性战斗力
    public int GetTankRoleFightPower(int iTankID)
    {
        // Covers the tank's own attributes only; CPlayerSystem.instance converts the array into a
        // single power value.
        int[] attrValue;
        GetTankRoleAttrValue(iTankID, out attrValue);
        int FightPower = CPlayerSystem.instance.CalcFightPower(attrValue);
        return FightPower;
    }

    // 获取总战斗力(坦克 + 战车 + 士兵)
    public int GetTotalFightPower(int iTankID)
    {
        // Adds the tank's own power to the arm and soldier systems' power for the same id,
        // skipping any system that is not registered.
        int totalFight = 0;
        totalFight += GetTankRoleFightPower(iTankID);

        CTankArmSystem armSystem = CGameRoot.GetGameSystem<CTankArmSystem>();
        if (armSystem != null)
        {
            totalFight += armSystem.GetTankTotalArmFightPower(iTankID);
        }

        CSoldierSystem soldierSystem = CGameRoot.GetGameSystem<CSoldierSystem>();
        if (soldierSystem != null)
        {
            totalFight += soldierSystem.GetFight(iTankID);
        }
        return totalFight;
    }

    // 获取坦克武器id
    public int GetCurWeaponID()
    {
        // Weapon of the currently fighting tank, or 0 when the configuration has no record for
        // that id.
        return GetWeaponID(m_iFightTankRoleID);
    }

    /// <summary>
    /// Reads from configuration, so it does not require the tank to be owned.
    /// </summary>
    public int GetWeaponID(int iTankID)
    {
        ResTankRole tankRes = m_ResSystem.resTankRole.GetRecord(iTankID);
        if (tankRes == null)
        {
            return 0;
        }
        return tankRes.iWeaponID;
    }
    // tank是否能进阶
    public bool CanTankRankUp(int iTankID)
    {
        // Rank-up is allowed only when every arm's rank is strictly above the tank's rank: a tank
        // at rank 2 with arms at 3, 4 and 2 fails on the third arm. An unknown tank returns false,
        // while a tank with an empty astArm returns true.
        TankRoleDB tankRole = GetTankRoleInfoByID(iTankID);
        if (tankRole == null)
        {
            return false;
        }
        for (int i = 0; i < tankRole.astArm.Length; i++)
        {
            if (tankRole.astArm[i].chRank <= tankRole.chRank)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true at the first arm, on any owned tank, that passes CTankArmSystem's CanArmUpgrade
    /// check; returns false for an empty list.
    /// </summary>
    public bool HasArmUpgrade()
    {
        for (int i = 0; i < m_TankRoleList.Count; i++)
        {
            TankRoleDB _role = m_TankRoleList[i];
            for (int j = 0; j < _role.astArm.Length; j++)
            {
                TankArmDB armDB = _role.astArm[j];
                bool can = CTankArmSystem.instance.CanArmUpgrade(armDB);
                if (can)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds an NGUI colour-tagged name: "[", the hex colour for the rank, "]", then the name
    /// decoded from UTF-8 bytes, a rank suffix from CItemSystem and the "[-]" closing tag. Rank
    /// defaults to 1 and only chooses colour and suffix. An id with no configuration record yields
    /// an empty string.
    /// </summary>
    public static string GetColorTankNameByID(int id, int iRank = 1)
    {
        ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        ResTankRole res = resSystem.resTankRole.GetRecord(id);
        if (res != null)
        {
            Color color = CItemSystem.GetColorByRank(iRank);
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            sb.Append(NGUIText.EncodeColor(color));
            sb.Append("]");
            sb.Append(Common.UTF8ByteToString(res.szName));
            sb.Append(CItemSystem.GetColorSubRank(iRank));
            sb.Append("[-]");
            return sb.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// Applies a raider exchange given as two tank id and record pairs. If both sides name the same
    /// tank, only the matching raiders' chRaiderRole values in that tank are updated. If one side
    /// is 0, the record for the non-zero tank is placed by role. For two different tanks, if one
    /// record has role 0, the other raider's id is first removed wherever it is held, then both
    /// records are placed by role, with role-0 records skipped by ReplaceRaider.
    /// </summary>
    public void UpdateRaiderData(int tank1, RaiderDB rdb1, int tank2, RaiderDB rdb2)
    {
        TankRoleDB tankDB = null;
        RaiderDB rdb = null;

        if (tank1 == tank2)
        {
            for (int i = 0; i < m_TankRoleList.Count; i++)
            {
                tankDB = m_TankRoleList[i];
                if (tankDB != null && tankDB.iID == tank1)
                {
                    // Only the first bRaiderNum slots are checked. Each slot's id is compared with
                    // both incoming records, so one pass can update both.
                    for (int j = 0; j < tankDB.bRaiderNum; j++)
                    {
                        rdb = tankDB.astRaiderList[j];
                        if (rdb.iID == rdb1.iID)
                        {
                            rdb.chRaiderRole = rdb1.chRaiderRole;
                        }
                        else if (rdb.iID == rdb2.iID)
                        {
                            rdb.chRaiderRole = rdb2.chRaiderRole;
                        }
                    }

                    break;
                }
            }
        }
        else if (tank1 == 0 || tank2 == 0)
        {
            if (tank1 == 0)
            {
                ReplaceRaider(tank2, rdb2);
            }
            else
            {
                ReplaceRaider(tank1, rdb1);
            }
        }
        else
        {
            // DeleteRaider searches every tank, so the raider's old slot is cleared before the
            // following ReplaceRaider calls place it again.
            if (rdb1.chRaiderRole == 0)
            {
                DeleteRaider(rdb2.iID);
            }
            else if (rdb2.chRaiderRole == 0)
            {
                DeleteRaider(rdb1.iID);
            }
            ReplaceRaider(tank1, rdb1);
            ReplaceRaider(tank2, rdb2);
        }
    }

    /// <summary>
    /// Does nothing for tank 0, a null record or role 0. Within the tank's occupied slots, the
    /// first slot whose role equals the new record's role is overwritten with the record itself. If
    /// no slot matches, or the tank is not found, the record goes to InsertRaider, which rejects
    /// unknown tanks.
    /// </summary>
    private void ReplaceRaider(int tankId, RaiderDB rdb)
    {
        if (tankId == 0 || rdb == null || rdb.chRaiderRole == 0)
        {
            return;
        }

        TankRoleDB tankDB = null;
        RaiderDB rdb1 = null;
        bool find = false;
        for (int i = 0; i < m_TankRoleList.Count; i++)
        {
            tankDB = m_TankRoleList[i];
            if (tankDB != null && tankDB.iID == tankId)
            {
                //替换坦克中同位置的奇兵
                for (int j = 0; j < tankDB.bRaiderNum; j++)
                {
                    rdb1 = tankDB.astRaiderList[j];
                    if (rdb1.chRaiderRole == rdb.chRaiderRole)
                    {
                        tankDB.astRaiderList[j] = rdb;
                        find = true;
                        break;
                    }
                }

                break;
            }
        }

        if (find == false)
        {
            InsertRaider(tankId, rdb);
        }
    }

    /// <summary>
    /// Rejects a null record, an id of 0, an unknown tank, or a tank already holding 5 raiders,
    /// logging an error for the last case. The record goes into the first slot that is null or has
    /// id 0, and bRaiderNum rises by one. A full array with a count below 5 logs an error and
    /// returns false.
    /// </summary>
    private bool InsertRaider(int tankId, RaiderDB rdb)
    {
        if (rdb == null || rdb.iID == 0)
        {
            return false;
        }

        TankRoleDB tankDB = GetTankRoleInfoByID(tankId);
        if (tankDB == null)
        {
            return false;
        }

        if (tankDB.bRaiderNum >= 5)
        {
            Debug.LogError("Tank下奇兵已满不能再加 " + tankId);
            return false;
        }

        bool ret = false;
        for (int i = 0; i < tankDB.astRaiderList.Length; i++)
        {
            if (tankDB.astRaiderList[i] == null || tankDB.astRaiderList[i].iID == 0)
            {
                tankDB.astRaiderList[i] = rdb;
                tankDB.bRaiderNum++;
                ret = true;
                break;
            }
        }

        if (ret == false)
        {
            Debug.LogError("往Tank下添加奇兵发生异常 " + tankId + ", " + rdb.iID);
            return false;
        }

        return true;
    }

    private bool DeleteRaider(int rid)
    {
        // Id 0 is refused so that emptied slots, which carry id 0, are never matched. The first
        // tank and slot holding the id are changed: later slots shift down one, a fresh zeroed
        // RaiderDB with a null skill array fills the last slot, and bRaiderNum drops by one. For
        // example, slots A, B, C, empty with B removed become A, C, empty, empty. Returns false
        // when no tank holds the id.
        if (rid == 0)
        {
            return false;
        }

        TankRoleDB tankDB = null;
        for (int i = 0; i < m_TankRoleList.Count; i++)
        {
            tankDB = m_TankRoleList[i];
            for (int j = 0; j < tankDB.astRaiderList.Length; j++)
            {
                if (tankDB.astRaiderList[j] != null && tankDB.astRaiderList[j].iID == rid)
                {
                    for (int k = j; k < tankDB.astRaiderList.Length - 1; k++)
                    {
                        tankDB.astRaiderList[k] = tankDB.astRaiderList[k + 1];
                    }
                    RaiderDB rdb = new RaiderDB();
                    rdb.iID = 0;
                    rdb.chRaiderRole = 0;
                    rdb.nLevel = 0;
                    rdb.chRank = 0;
                    rdb.chStar = 0;
                    rdb.iXp = 0;
                    rdb.bSkillNum = 0;
                    rdb.astSkill = null;
                    tankDB.astRaiderList[tankDB.astRaiderList.Length - 1] = rdb;

                    tankDB.bRaiderNum--;
                    return true;
                }
            }
        }

        return false;
    }
    // 获得pvp玩家坦克属性列表
    public AttrData GetPVPAttrData(TRankTankInfo TankInfo)
    {
        // Rebuilds another player's tank from ranking data. The tank's own attributes come from
        // its level, rank and star, and each of the first bArmNum arms is added through the arm
        // system. Each of the first bRaiderNum raiders is wrapped in a temporary SoldierData whose
        // properties are computed before the soldier system reads them. The sum goes into a new
        // AttrData, so the player's own data is untouched.
        int[] totalAttrs = new int[(int)cs.BASE_ATTR_TYPE.ATTR_MAX];
        // 添加坦克属性
        GetTankRoleAttrs(TankInfo.iID, out totalAttrs, (int)TankInfo.bLevel, (int)TankInfo.bRank, (int)TankInfo.bStar);
        // 添加坦克战车属性
        for (int i = 0; i < TankInfo.bArmNum; i++)
        {
            TRankTankArmInfo armInfo = TankInfo.astArmList[i];
            int[] attrs = new int[(int)cs.BASE_ATTR_TYPE.ATTR_MAX];
            CTankArmSystem.instance.GetTankArmAttrValue(
                armInfo.iID,
                out attrs,
                (int)armInfo.bLevel,
                (int)armInfo.bRank);
            Common.IntArrayAdd(ref totalAttrs, attrs);
        }

        // 添加坦克搭档属性
        CSoldierSystem soldierSystem = CGameRoot.GetGameSystem<CSoldierSystem>();
        if (soldierSystem != null)
        {
            for (int i = 0; i < TankInfo.bRaiderNum; i++)
            {
                TRankRaiderInfo raiderInfo = TankInfo.astRaiderList[i];
                // Only id, level, rank and star are carried over from the ranking record, with
                // rank and star narrowed to sbyte for RaiderDB.
                SoldierData soldierData = new SoldierData(
                    new RaiderDB() { iID = raiderInfo.iID, nLevel = raiderInfo.bLevel, chRank = (sbyte)raiderInfo.bRank, chStar = (sbyte)raiderInfo.bStar }, 0);
                soldierData.CalculateProperties(ResCtrlSystem.instance);
                int[] soldierAttrs = new int[(int)cs.BASE_ATTR_TYPE.ATTR_MAX];
                for (int j = 0; j < soldierAttrs.Length; j++)
                {
                    soldierAttrs[j] += soldierSystem.GetSoldierAttr(soldierData, (cs.BASE_ATTR_TYPE)j);
                }
                Common.IntArrayAdd(ref totalAttrs, soldierAttrs);
            }
        }
        AttrData attrData = new AttrData();

        for (int i = 0; i < totalAttrs.Length; i++)
        {
            attrData.SetAttrUnitValue((BASE_ATTR_TYPE)i,
                                        ATTR_UNIT_SOURCE_TYPE.TANKROLE_ATTR,
                                        0,
                                        ATTR_CALC_TYPE.ADD_CALC_TYPE, totalAttrs[i]);
        }
        return attrData;
    }

    public AttrData GetAttrData(TankRoleDB TankInfo)
    {
        // Same assembly as GetPVPAttrData but from a locally held TankRoleDB. All of astArm is
        // used rather than a count, arms are read through their TankArmDB, and raiders come from
        // the first bRaiderNum entries of astRaiderList.
        int[] totalAttrs = new int[(int)cs.BASE_ATTR_TYPE.ATTR_MAX];
        // 添加坦克属性
        GetTankRoleAttrs(TankInfo.iID, out totalAttrs, TankInfo.nLevel, TankInfo.chRank, TankInfo.chStar);
        // 添加坦克战车属性
        for (int i = 0; i < TankInfo.astArm.Length; i++)
        {
            TankArmDB armDB = TankInfo.astArm[i];
            int[] attrs = new int[(int)cs.BASE_ATTR_TYPE.ATTR_MAX];
            CTankArmSystem.instance.GetTankArmAttrValue(
                armDB,
                out attrs);

            Common.IntArrayAdd(ref totalAttrs, attrs);
        }

        // 添加坦克搭档属性
        CSoldierSystem soldierSystem = CGameRoot.GetGameSystem<CSoldierSystem>();
        if (soldierSystem != null)
        {
            for (int i = 0; i < TankInfo.bRaiderNum; i++)
            {
                RaiderDB raiderInfo = TankInfo.astRaiderList[i];
                // A new RaiderDB holding only id, level, rank and star is wrapped, so
                // CalculateProperties works on that object rather than the stored raider.
                SoldierData soldierData = new SoldierData(
                    new RaiderDB() { iID = raiderInfo.iID, nLevel = raiderInfo.nLevel, chRank = raiderInfo.chRank, chStar = raiderInfo.chStar }, 0);
                soldierData.CalculateProperties(ResCtrlSystem.instance);
                int[] soldierAttrs = new int[(int)cs.BASE_ATTR_TYPE.ATTR_MAX];
                for (int j = 0; j < soldierAttrs.Length; j++)
                {
                    soldierAttrs[j] += soldierSystem.GetSoldierAttr(soldierData, (cs.BASE_ATTR_TYPE)j);
                }
                Common.IntArrayAdd(ref totalAttrs, soldierAttrs);
            }
        }


        AttrData attrData = new AttrData();

        for (int i = 0; i < totalAttrs.Length; i++)
        {
            attrData.SetAttrUnitValue((BASE_ATTR_TYPE)i,
                                        ATTR_UNIT_SOURCE_TYPE.TANKROLE_ATTR,
                                        0,
                                        ATTR_CALC_TYPE.ADD_CALC_TYPE, totalAttrs[i]);
        }
        return attrData;
    }

    /// <summary>
    /// 设置坦克防御状态
    /// </summary>
    /// <param name="iTankID"> 坦克ID </param>
    /// <param name="iStatus">防御状态</param>
    public void SetTankFortStatus(int iTankID, byte iStatus)
    {
        // Unknown ids are ignored.
        TankRoleDB _role = GetTankRoleInfoByID(iTankID);
        if (_role != null)
        {
            _role.bFortStatus = iStatus;
        }
    }
    // 更新主界面，奖励的碎片
    public void HandleWholeCard(CSItemID item)
    {
        // Exits unless the item is a whole card with an item record. Raider cards are also skipped
        // while the guide system reports NeedGuide.
        if ((item == null) || (!CItemSystem.IsWholeCard(item.iResID)))
        {
            return;
        }

        ResItem itemInfo = ResCtrlSystem.instance.resItemBag.GetRecord(item.iResID);
        if (itemInfo == null)
        {
            return;
        }
        // 对奇兵的封印碎片碎片或者激活碎片
        if (itemInfo.chItemType == (sbyte)ItemType.ITEM_TYPE_RAIDER)
        {
            GuideSystem guide = CGameRoot.GetGameSystem<GuideSystem>();
            if (guide != null)
            {
                if (guide.NeedGuide)
                {
                    return;
                }
            }
        }

        GameObject go = GUIControl.instance.ShowGUI(GUIState.GETWHOLECARD, true);
        WholeCardLoot wc = go.GetComponent<WholeCardLoot>();
        if (wc == null)
        {
            return;
        }
        // 领取的是碎片整卡
        if (item.bType == (byte)WHOLE_CARD_SUB_TYPE.WHOLE_CARD_ACTIVE)
        {
            // Active cards open the activation view for their item type. A tank card builds a
            // temporary level-1 TankRoleDB whose id comes from the first item function's
            // iFuncParam1, with rank and star taken from iParam1 and iParam2.
            if (itemInfo.chItemType == (sbyte)ItemType.ITEM_TYPE_ARM)
            {
                wc.ActiveArm(item);
            }
            else if (itemInfo.chItemType == (sbyte)ItemType.ITEM_TYPE_RAIDER)
            {
                wc.ActiveSoldier(item.iResID, item.iParam1, item.iParam2);
            }
            else if (itemInfo.chItemType == (sbyte)ItemType.ITEM_TYPE_TANK_CARD)
            {
                TankRoleDB tankRoleInfo = new TankRoleDB();
                {
                    ResItem resItemInfo = ResCtrlSystem.instance.resItemBag.GetRecord(item.iResID);
                    if (resItemInfo != null)
                    {
                        tankRoleInfo.iID = resItemInfo.astItemFunc[0].iFuncParam1;
                        tankRoleInfo.nLevel = 1;
                        tankRoleInfo.chRank = (sbyte)item.iParam1;
                        tankRoleInfo.chStar = (sbyte)item.iParam2;
                        wc.ActiveTank(tankRoleInfo);
                    }
                }
            }
        }
        // 领取的是碎片分解
        else if (item.bType == (byte)WHOLE_CARD_SUB_TYPE.WHOLE_CARD_DECOMPOSE)
        {
            // Decompose cards build a local CSDecomposeTankItemS, the same type the decompose
            // reply carries, and hand its data to the card screen. Rank and star from iParam1 and
            // iParam2 are stored before the type-specific parts.
            CSDecomposeTankItemS decomposeItem = new CSDecomposeTankItemS();
            CSDecomposeTankItemDataS stData = decomposeItem.stDecomposeTankItemData;
            stData.stTankItem.bRank = (byte)item.iParam1;
            stData.stTankItem.bStar = (byte)item.iParam2;

            if (itemInfo.chItemType == (sbyte)ItemType.ITEM_TYPE_ARM)
            {
                stData.stTankItem.iID = item.iResID;
                decomposeItem.chOp = (sbyte)CS_DECOMPOSETANKITEM_OP_TYPE.CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_TANKARM;
            }
            else if (itemInfo.chItemType == (sbyte)ItemType.ITEM_TYPE_RAIDER)
            {
                stData.stTankItem.iID = item.iResID;
                decomposeItem.chOp = (sbyte)CS_DECOMPOSETANKITEM_OP_TYPE.CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_RAIDER;

                // Both decompose tables are indexed from 1: an iParam1 of 3 reads
                // astRankDecomposeObj[2], and an iParam2 of 3 reads StarDecomposeObjNum[2]. Each
                // qualifying reward is appended at bNum, which then grows, so the rank reward
                // comes first when both exist.
                ResRaiderDecomposeConf conf = ResCtrlSystem.instance.resRaiderDecompose.GetRecord(item.iResID);
                if (conf != null)
                {
                    //碎片品阶分解计算
                    if (conf.astRankDecomposeObj[item.iParam1 - 1].iObjID > 0 &&
                        conf.astRankDecomposeObj[item.iParam1 - 1].iObjNum > 0)
                    {
                        stData.astItemList[stData.bNum].iResID = conf.astRankDecomposeObj[item.iParam1 - 1].iObjID;
                        stData.astItemList[stData.bNum].wNum = (ushort)conf.astRankDecomposeObj[item.iParam1 - 1].iObjNum;
                        stData.bNum++;
                    }

                    //碎片星级分解计算
                    if (conf.iStarDecomposeObjID > 0 &&
                        conf.StarDecomposeObjNum[item.iParam2 - 1] > 0)
                    {
                        stData.astItemList[stData.bNum].iResID = conf.iStarDecomposeObjID;
                        stData.astItemList[stData.bNum].wNum = (ushort)conf.StarDecomposeObjNum[item.iParam2 - 1];
                        stData.bNum++;
                    }
                }
            }
            else if (itemInfo.chItemType == (sbyte)ItemType.ITEM_TYPE_TANK_CARD)
            {
                ResItem resItemInfo = ResCtrlSystem.instance.resItemBag.GetRecord(item.iResID);

                if (resItemInfo == null)
                {
                    return;
                }

                // The tank id comes from the card item's first function parameter, and that tank
                // id, not the item id, keys the tank decompose table.
                stData.stTankItem.iID = resItemInfo.astItemFunc[0].iFuncParam1;
                decomposeItem.chOp = (sbyte)CS_DECOMPOSETANKITEM_OP_TYPE.CS_DECOMPOSETANKITEM_OP_TYPE_DECOMPOSE_TANKROLE;

                ResTankRoleDecomposeConf conf = ResCtrlSystem.instance.resTankRoleDecompose.GetRecord(stData.stTankItem.iID);
                if (conf != null)
                {
                    //碎片品阶分解计算
                    if (conf.astRankDecomposeObj[item.iParam1 - 1].iObjID > 0 &&
                        conf.astRankDecomposeObj[item.iParam1 - 1].iObjNum > 0)
                    {
                        stData.astItemList[stData.bNum].iResID = conf.astRankDecomposeObj[item.iParam1 - 1].iObjID;
                        stData.astItemList[stData.bNum].wNum = (ushort)conf.astRankDecomposeObj[item.iParam1 - 1].iObjNum;
                        stData.bNum++;
                    }

                    //碎片星级分解计算
                    if (conf.iStarDecomposeObjID > 0 &&
                        conf.StarDecomposeObjNum[item.iParam2 - 1] > 0)
                    {
                        stData.astItemList[stData.bNum].iResID = conf.iStarDecomposeObjID;
                        stData.astItemList[stData.bNum].wNum = (ushort)conf.StarDecomposeObjNum[item.iParam2 - 1];
                        stData.bNum++;
                    }
                }
            }
            // Arm cards reach this point with only the id and op set and no reward entries added.
            wc.SetDecomposeData(decomposeItem.chOp, stData);
        }
    }
}
