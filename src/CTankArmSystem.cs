/*
 * Tracks tank equipment (arms) on the client. It turns an arm ID into that arm's record inside its
 * tank, sends level-up and rank-up requests to the server, and applies the server's replies to
 * those records before broadcasting events. An arm record is found through the resource table,
 * which maps an arm ID to its owning tank and 1-based slot, and then through that tank's record in
 * the tank role system. Attribute, fight-power and cost values all come from a level config looked
 * up by arm ID and rank. SysInitial must run before any other method, because it sets the static
 * instance, registers the network handler and caches the other systems.
 */
using UnityEngine;
using cs;
using conf;

public class CTankArmSystem : CGameSystem
{
    /// <summary>
    /// Set in SysInitial; several methods call through this field rather than through this, so it
    /// must point at the live system.
    /// </summary>
    public static CTankArmSystem instance;

    //当前操作的装备
    int m_iOptArmID;
    /// <summary>
    /// Holds which arm the current operation is about; nothing in this class reads or writes it, so
    /// it is state shared only with callers.
    /// </summary>
    public int CurOptArmID
    {
        get { return m_iOptArmID; }
        set { m_iOptArmID = value; }
    }

    INetworkSystem m_Network;
    ResCtrlSystem m_ResSystem;
    CTankRoleSystem m_TankRoleSystem;
    CItemSystem m_ItemSystem;

    /// <summary>
    /// Caches the network, resource, tank role and item systems that later calls use; calling other
    /// methods before this runs leaves those fields null.
    /// </summary>
    public override void SysInitial()
    {
        instance = this;
        this.szSysName = this.GetType().ToString();

        //消息回调处理
        EventDispatcher Dispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
        Dispatcher.RegistEventListener((int)cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP, OnTankArmSysNetCmd);

        m_Network = CGameRoot.GetGameSystem<NetworkSystem>();
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
        m_TankRoleSystem = CGameRoot.GetGameSystem<CTankRoleSystem>();
        m_ItemSystem = CGameRoot.GetGameSystem<CItemSystem>();

    }

    /////////////////////////////消息发送区///////////////////////////

    public void SendTankArmLevelUpMsg(int iArmID)
    {
        // Both lookups must succeed, otherwise nothing is sent and the caller gets no signal.
        TankArmDB armDB = CTankArmSystem.instance.GetTankArmDB(iArmID);
        if (armDB == null)
        {
            return;
        }

        ResTankArmItem resArmItem = m_ResSystem.resTankArmItem.GetRecord(iArmID);
        if (resArmItem == null)
        {
            return;
        }
        
        // The request carries the current level and the level one above it, so level 7 sends
        // before 7 and after 8; only the server's reply updates the local record.
        int iArmLevel = armDB.chLevel;

        // The outer body is built for the tank-arm command and the op data for the level-up op, so
        // only its stLevelUp part is filled.
        cs.CSCltPkgBody forwardmsg = new cs.CSCltPkgBody();

        forwardmsg.construct((long)cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP);
        forwardmsg.stTankArm.chOp = (sbyte)cs.CS_TANKARM_OP_TYPE.CS_TANKARM_LEVELUP;
        
        forwardmsg.stTankArm.stTankArmOpData.construct((long)cs.CS_TANKARM_OP_TYPE.CS_TANKARM_LEVELUP);
        forwardmsg.stTankArm.stTankArmOpData.stLevelUp.nTankID = (short)resArmItem.iTankRoleID;
        forwardmsg.stTankArm.stTankArmOpData.stLevelUp.nArmID = (short)iArmID;

        forwardmsg.stTankArm.stTankArmOpData.stLevelUp.nBeforeLevel = (short)iArmLevel;
        forwardmsg.stTankArm.stTankArmOpData.stLevelUp.nAfterLevel = (short)(iArmLevel + 1);
        
        m_Network.SendMsg(forwardmsg, cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP);

    }

    /// <summary>
    /// Works like the level-up sender but for rank: an arm at rank 2 sends before 2 and after 3 in
    /// the stAdvance part.
    /// </summary>
    public void SendTankArmRankUpMsg(int iArmID)
    {
        TankArmDB armDB = CTankArmSystem.instance.GetTankArmDB(iArmID);
        if (armDB == null)
        {
            return;
        }

        ResTankArmItem resArmItem = m_ResSystem.resTankArmItem.GetRecord(iArmID);
        if (resArmItem == null)
        {
            return;
        }

        int iArmRank = armDB.chRank;

        cs.CSCltPkgBody forwardmsg = new cs.CSCltPkgBody();

        forwardmsg.construct((long)cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP);
        forwardmsg.stTankArm.chOp = (sbyte)cs.CS_TANKARM_OP_TYPE.CS_TANKARM_ADVANCE;

        forwardmsg.stTankArm.stTankArmOpData.construct((long)cs.CS_TANKARM_OP_TYPE.CS_TANKARM_ADVANCE);
        forwardmsg.stTankArm.stTankArmOpData.stAdvance.nTankID = (short)resArmItem.iTankRoleID;
        forwardmsg.stTankArm.stTankArmOpData.stAdvance.nArmID = (short)iArmID;

        forwardmsg.stTankArm.stTankArmOpData.stAdvance.nBeforeRank = (short)iArmRank;
        forwardmsg.stTankArm.stTankArmOpData.stAdvance.nAfterRank= (short)(iArmRank+ 1);

        m_Network.SendMsg(forwardmsg, cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP);

    }

    /// <summary>
    /// 网络消息接收处理
    /// </summary>
    /// <param name="eb"></param>
    /// <returns></returns>
    HandleEventReturns OnTankArmSysNetCmd(EventBase eb)
    {
        // The event value is expected to be a server package body; the cast throws if another type
        // is dispatched under this ID.
        CSSvrPkgBody svrPkg = (cs.CSSvrPkgBody)(eb.eventValue);
        cs.CS_CMD_TYPE cmd = (cs.CS_CMD_TYPE)(eb.iEventID);
        switch (cmd)
        {
            case cs.CS_CMD_TYPE.CS_CMD_TANKARM_OP:

                // A nonzero error code shows a notice and returns before any record is changed or
                // any sound is played.
                if (svrPkg.stTankArm.wEno != 0)
                {
                    Debug.Log("OnTankArmSysNetCmd wEno = " + svrPkg.stTankArm.wEno);
                    SysNotice.instance.AddNotice(svrPkg.stTankArm.wEno);
                    return HandleEventReturns.EVENT_CONTINUE;
                }

                switch (svrPkg.stTankArm.chOp)
                {
                    case (sbyte)cs.CS_TANKARM_OP_TYPE.CS_TANKARM_LEVELUP:	// 强化
                        {
                            AudioManager.instance.PlayEffectSoundByType(ClipType.UPGRADESUC);

                            OnTankArmLevelUpHandle(svrPkg.stTankArm.stItemOpData.stLevelUp);

                        }
                        break;
                    case (sbyte)cs.CS_TANKARM_OP_TYPE.CS_TANKARM_ADVANCE:	// 进阶
                        {
                            AudioManager.instance.PlayEffectSoundByType(ClipType.UPGRADESUC);

                            OnTankArmRankUpHandle(svrPkg.stTankArm.stItemOpData.stAdvance);

                        }
                        break;

                }

                break;
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    /// <summary>
    /// Writes the server's after-level into the local arm record when one is found, then broadcasts
    /// the arm ID; the broadcast happens even when no record is found.
    /// </summary>
    HandleEventReturns OnTankArmLevelUpHandle(TankArmLevelUpS stData)
    {
        TankArmDB armDB = CTankArmSystem.instance.GetTankArmDB(stData.nArmID);
        if (armDB != null)
        {
            armDB.chLevel = (sbyte)stData.nAfterLevel;
        }

        Messenger.Broadcast<int>("TankArmLevelUp", stData.nArmID);

        return HandleEventReturns.EVENT_CONTINUE;
    }

    /// <summary>
    /// A rank-up reply sets both rank and level from the server's values, then opens the arm-up
    /// result window and fills it for this arm before broadcasting.
    /// </summary>
    HandleEventReturns OnTankArmRankUpHandle(TankArmAdvanceS stData)
    {
        TankArmDB armDB = CTankArmSystem.instance.GetTankArmDB(stData.nArmID);
        if (armDB != null)
        {
            armDB.chRank = (sbyte)stData.nAfterRank;
            armDB.chLevel = (sbyte)stData.nAfterLevel;
        }


        GUIControl.instance.ShowGUI(GUIState.ARMUPOK, true);
        TankArmUpOkUI.instance.UpdateUI(stData.nArmID);

        Messenger.Broadcast<int>("TankArmRankUp", stData.nArmID);

        return HandleEventReturns.EVENT_CONTINUE;
    }

    /////////////////////////////功能逻辑处理

    public TankRoleDB GetTankRoleByArmID(int iArmID)
    {
        // Returns null when the arm ID has no resource record, otherwise whatever the tank role
        // system returns for the owning tank.
        ResTankArmItem resArmItem = m_ResSystem.resTankArmItem.GetRecord(iArmID);
        if (resArmItem == null)
        {
            return null;
        }

        TankRoleDB tankDB = m_TankRoleSystem.GetTankRoleInfoByID(resArmItem.iTankRoleID);
        return tankDB;

    }

    /// <summary>
    /// 获取装备的数据
    /// </summary>
    /// <param name="iArmID"></param>
    /// <returns></returns>
    public cs.TankArmDB GetTankArmDB(int iArmID)
    {
        ResTankArmItem resArmItem = m_ResSystem.resTankArmItem.GetRecord(iArmID);
        if (resArmItem == null)
        {
            return null;
        }
        TankRoleDB tankDB = m_TankRoleSystem.GetTankRoleInfoByID(resArmItem.iTankRoleID);
        if (tankDB != null)
        {
            // iPostionID is 1-based, so position 1 maps to astArm[0]; the element returned sits in
            // the tank's own array, which is why the reply handlers can update it in place.
            return tankDB.astArm[resArmItem.iPostionID - 1];
        }

        return null;
    }

    public ResTankArmLevelConf GetTankArmLevelConf(int iID, int iRank)
    {
        // Config IDs pack arm ID and rank as ID*100+rank, so arm 305 at rank 2 gives 30502; this
        // works only while rank stays below 100.
        int id = iID * 100 + iRank;
        conf.ResTankArmLevelConf armLevelConf = m_ResSystem.resTankArmLevelConf.GetRecord(id);

        return armLevelConf;
    }

    public int GetArmLevelUpCostItemNum(ResTankArmLevelConf resArmLevelConf, int iLevel)
    {
        // Cost grows linearly from the config's minimum level: with base 10, factor 3, min level 1
        // and level 4 it is 10 + 3*3 = 19 items.
        int Num = resArmLevelConf.wLevelUpItemCostBase + (iLevel - resArmLevelConf.bMinLevel) * resArmLevelConf.wLevelUpItemCostFactor;

        return Num;
    }

    public int GetArmLevelUpCostGold(ResTankArmLevelConf resArmLevelConf, int iLevel)
    {
        // Gold uses the same linear form: with base 1000, factor 200, min level 1 and level 3 it
        // is 1000 + 2*200 = 1400.
        int iGold = resArmLevelConf.iLevelUpGoldCostBase + (iLevel - resArmLevelConf.bMinLevel) * resArmLevelConf.iLevelUpGoldCostFactor;

        return iGold;
    }

    //判断是否可以进阶
    public bool CanArmRankUp(cs.TankArmDB arm)
    {
        // Uses the config for the arm's current rank; the arm can advance only when its level
        // equals that rank's max level, and a missing config returns false.
        ResTankArmLevelConf armLevelConf = GetTankArmLevelConf(arm.iID, arm.chRank);
        if (armLevelConf == null)
        {
            return false;
        }

        if (arm.chLevel == armLevelConf.bMaxLevel)
        {
            return true;
        }

        return false;
    }

    public void UpdateTankArmAttr()
    {
        CPlayerSystem player = CGameRoot.GetGameSystem<CPlayerSystem>();
        AttrData attrdata = player.GetAttrData();
        // Sized to cover every base attribute, so the final loop writes every slot, including
        // zeros.
        int[] TotalAttrs = new int[(int)BASE_ATTR_TYPE.ATTR_MAX];

        // Only the tank currently set for fighting contributes; if it has no record, the method
        // returns before writing anything.
        int FightTankID = CTankRoleSystem.instance.FightTankRoleID;
        TankRoleDB TankDB = CTankRoleSystem.instance.GetTankRoleInfoByID(FightTankID);
        if (TankDB == null)
        {
            return;
        }

        for (int i = 0; i < TankDB.astArm.Length; i++)
        {
            TankArmDB arm = TankDB.astArm[i];
            // An arm ID of 0 or less marks an empty slot, which adds nothing.
            if (arm.iID > 0)
            {
                int[] Attrs;
                GetTankArmAttrValue(arm, out Attrs);

                for (int j = 0; j < TotalAttrs.Length; j++)
                {
                    TotalAttrs[j] += Attrs[j];
                }

            }

        }

        for (int i = 0; i < TotalAttrs.Length; i++)
        {
            // Each summed value is written as an additive value under the arm source, one call per
            // attribute type.
            attrdata.SetAttrUnitValue((BASE_ATTR_TYPE)i, ATTR_UNIT_SOURCE_TYPE.ARM_ATTR, 0, ATTR_CALC_TYPE.ADD_CALC_TYPE, TotalAttrs[i]);
        }
    }

    public void GetTankArmAttrValue(cs.TankArmDB arm, out int[] Attrs)
    {
        GetTankArmAttrValue(arm.iID, out Attrs, arm.chLevel, arm.chRank);
    }

    /// <summary>
    /// The defaults of level 1 and rank 1 let callers get base values for an arm the player does
    /// not own; a missing config leaves an all-zero array rather than null.
    /// </summary>
    public void GetTankArmAttrValue(int iArmID, out int[] Attrs, int iLevel = 1, int iRankLv = 1)
    {
        Attrs = new int[(int)BASE_ATTR_TYPE.ATTR_MAX];
        ResTankArmLevelConf armLevelconf = CTankArmSystem.instance.GetTankArmLevelConf(iArmID, iRankLv);
        if (armLevelconf == null)
        {
            return;
        }
        for (int i = 0; i <= (int)BASE_ATTR_TYPE.ATTR_TANK_MOVESPEED; i++)
        {
            // Growth is stored in thousandths. With base 50, growth 2500, bMinLevel 1 and level 5
            // the value is 50 + 4 * 2500 / 1000 = 60. Only the attributes up to ATTR_TANK_MOVESPEED are
            // filled, and the rest stay 0.
            Attrs[i] = (int)(armLevelconf.BaseAttr[i] + (iLevel - armLevelconf.bMinLevel) * armLevelconf.GrowthAttr[i] / 1000.0f);
        }
    }

    /// <summary>
    /// Sums the same way as UpdateTankArmAttr but for any tank ID, and returns the totals instead
    /// of writing them to the player; an unknown tank yields all zeros.
    /// </summary>
    public void GetTankTotalArmAttrs(int iTankID, out int[] totalAttrs)
    {
        totalAttrs = new int[(int)BASE_ATTR_TYPE.ATTR_MAX];
        cs.TankRoleDB tank = CTankRoleSystem.instance.GetTankRoleInfoByID(iTankID);
        if (tank != null)
        {
            for (int j = 0; j < tank.astArm.Length; j++)
            {
                TankArmDB arm = tank.astArm[j];
                if (arm.iID > 0)
                {
                    int[] Attrs;
                    CTankArmSystem.instance.GetTankArmAttrValue(arm, out Attrs);

                    for (int k = 0; k < totalAttrs.Length; k++)
                    {
                        totalAttrs[k] += Attrs[k];
                    }

                }

            }
        }
    }

    /// <summary>
    /// Computes fight power for each filled slot on its own and adds the results; null and empty
    /// slots are skipped, and an unknown tank gives 0.
    /// </summary>
    public int GetTankTotalArmFightPower(int iTankID)
    {
        int totalFp = 0;
        TankRoleDB tank = m_TankRoleSystem.GetTankRoleInfoByID(iTankID);
        if (tank != null)
        {
            for (int j = 0; j < tank.astArm.Length; j++)
            {
                TankArmDB arm = tank.astArm[j];
                if (arm != null && arm.iID > 0)
                {
                    int[] Attrs;
                    GetTankArmAttrValue(arm, out Attrs);

                    totalFp += CPlayerSystem.instance.CalcFightPower(Attrs);
                }

            }
        }

        return totalFp;

    }

    //////////////////////////////////UI相关
    /// <summary>
    /// 装备格子控件赋值
    /// </summary>
    public void SetArmSlotItem(GameObject go, int armid)
    {
        // Shows the arm at level 1 and rank 1, for display without an owned record.
        UIArmItemSlot slot = go.GetComponent<UIArmItemSlot>();
        slot.SetArmItem(armid, 1, 1);
    }

    /// <summary>
    /// 装备格子控件赋值
    /// </summary>
    public void SetArmSlotItem(GameObject go, cs.TankArmDB armDB)
    {
        UIArmItemSlot slot = go.GetComponent<UIArmItemSlot>();
        slot.SetArmItem(armDB);
    }

    /// <summary>
    /// Maps a slot position to its display name; any other position gives an empty string.
    /// </summary>
    public static string GetArmPositionName(int iPos)
    {
        switch (iPos)
        {
            case (int)BATTLE_ARM_POSITION.BATTLE_ARM_POSITION_ARM1:
                return "主炮";

            case (int)BATTLE_ARM_POSITION.BATTLE_ARM_POSITION_ARM2:
                return "装甲";

            case (int)BATTLE_ARM_POSITION.BATTLE_ARM_POSITION_ARM3:
                return "履带";

            case (int)BATTLE_ARM_POSITION.BATTLE_ARM_POSITION_ARM4:
                return "副武器";

            case (int)BATTLE_ARM_POSITION.BATTLE_ARM_POSITION_ARM5:
                return "发动机";

            case (int)BATTLE_ARM_POSITION.BATTLE_ARM_POSITION_ARM6:
                return "炮弹";

            default:
                return string.Empty;

        }
    }
    /// <summary>
    /// Checks only the next step the arm can take: below its rank's max level it needs level-up
    /// items and gold, and at max level it needs every advance cost item plus the advance gold.
    /// </summary>
    public bool CanArmUpgrade(cs.TankArmDB armDB)
    {
        if (armDB == null)
        {
            return false;
        }
        
        ResTankArmLevelConf armLevelConf = GetTankArmLevelConf(armDB.iID, armDB.chRank);
        if (armLevelConf == null)
        {
            return false;
        }

        // Read once and used by whichever branch runs.
        int playerGold = CPlayerSystem.instance.roleData.iGold;

        //进阶条件
        if (armDB.chLevel < armLevelConf.bMaxLevel)
        {
            //强化

            int itemCost = GetArmLevelUpCostItemNum(armLevelConf, armDB.chLevel);
            int haveItemCount = m_ItemSystem.GetItemCount(armLevelConf.iLevelUpItemID);
            if (itemCost > haveItemCount)
            {
                return false;
            }

            int goldCost = GetArmLevelUpCostGold(armLevelConf, armDB.chLevel);
            if (goldCost > playerGold)
            {
                return false;
            }
        }
        else
        {
            //进阶
            for (int i = 0; i < armLevelConf.astAdvanceItemCost.Length; i++)
            {
                ArmAdvanceCostItemUnit costUnit = armLevelConf.astAdvanceItemCost[i];

                int haveItemCount = m_ItemSystem.GetItemCount(costUnit.iItemID);
                // A shortfall is still accepted when the item can be composed and its compose
                // condition holds; if it can't be composed, the shortfall fails the check.
                if (costUnit.wItemCost > haveItemCount)
                {
                    //这些物品材料，可能可以合成
                    if (m_ItemSystem.IsComposeItem(costUnit.iItemID))
                    {
                        if (!m_ItemSystem.CheckItemComposeCond(costUnit.iItemID))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                }

            }

            // Gold for advancing is a flat amount from the rank's config, unlike the level-up
            // gold, which depends on the level.
            int goldCost = armLevelConf.iAdvanceGoldCost;
            if (goldCost > playerGold)
            {
                return false;
            }

        }

        return true;
    }
}
