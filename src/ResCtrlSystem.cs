/*
 * Loads the game's configuration tables into public RecordTableData fields and publishes itself
 * through a static instance. SysInitial builds each table from a binary resource path and a key
 * column name and initialises it at once, then marks the system enabled. The raider tables are
 * kept out of that pass and loaded on demand by LateLoadSoldierTables, guarded by a flag that
 * SysInitial clears. Other code, such as StageStars, fetches this system from the game root and
 * reads the tables straight from its fields.
 */
using conf;
using cs;
using COMMON;
using GCGame;
using GCGame.Table;
using UnityEngine;

public class ResCtrlSystem : CGameSystem
{
    public ResCtrlSystem()
    {
        // Each construction overwrites the static instance, so it refers to the most recently
        // created ResCtrlSystem.
        instance = this;
        szSysName = "ResCtrlSystem";
    }

    public override void SysInitial()
    {
        // Every table is loaded synchronously in this one call; the second argument names the
        // record field used as the key, so GetRecord lookups on that table match against that
        // field.
        resSysNotice = new RecordTableData<ResSysNoticeDesc>("Bin/sys_notice_desc", "iID");
        resSysNotice.Init();

        // The chapter table is keyed by iChapterID rather than iID, so lookups take a chapter id.
        resTaskChapterDesc = new RecordTableData<ResChapter>("Bin/chapter", "iChapterID");
        resTaskChapterDesc.Init();

        resTaskDesc = new RecordTableData<ResTaskDesc>("Bin/task_desc", "iID");
        resTaskDesc.Init();

        // The dialog tables, and the two tank creation tables further down, use InitList instead
        // of Init; keep the same call when moving or adding a table of this kind.
        resDialogTime = new RecordTableData<ResDialogTime>("bin/dialogtime", "iID");
        resDialogTime.InitList();

        // This table is keyed by wSerialID.
        resDialogRes = new RecordTableData<ResDialogRes>("bin/dialogres", "wSerialID");
        resDialogRes.InitList();

        // StageStars looks pass_desc up by a pass id (from pass_star's iPassID or a server pass's
        // dwPassID), reading iPlayMode from the result.
        resPassDesc = new RecordTableData<ResPassDesc>("Bin/pass_desc", "iID");
        resPassDesc.Init();

        // Keyed by iPassID, so StageStars can call GetRecord with a stage id and also read iPassID
        // back from records taken by index.
        resPassStar = new RecordTableData<ResPassStar>("Bin/pass_star", "iPassID");
        resPassStar.Init();

        // map_object is read into the same record type as the tank table, ResTank.
        resMapObject = new RecordTableData<ResTank>("Bin/map_object", "iID");
        resMapObject.Init();

        // Keyed by iId, with a lower-case d, unlike most tables here.
        resStageChapter = new RecordTableData<ResStageChapter>("Bin/stage_chapter", "iId");
        resStageChapter.Init();

        resTank = new RecordTableData<ResTank>("Bin/tank", "iID");
        resTank.Init();

        // Creation positions and orders share the key name iOrderID.
        resCreateTankPosition = new RecordTableData<ResCreateTankPosition>("Bin/tank_create_position", "iOrderID");
        resCreateTankPosition.InitList();

        resCreateTankOrder = new RecordTableData<ResCreateTankOrder>("Bin/tank_create_order", "iOrderID");
        resCreateTankOrder.InitList();

        // Keyed by iCampID.
        resCampBirth = new RecordTableData<ResCampBirth>("Bin/camp_birth", "iCampID");
        resCampBirth.Init();

        resTankTargetLock = new RecordTableData<ResTankTargetLock>("Bin/tank_target_lock", "iID");
        resTankTargetLock.Init();

        resBuff = new RecordTableData<ResBuff>("Bin/buff", "iID");
        resBuff.Init();

        resLootSolution = new RecordTableData<ResLootSolution>("Bin/buff_loot", "iID");
        resLootSolution.Init();

        resWeapon = new RecordTableData<ResWeapon>("Bin/weapon", "iID");
        resWeapon.Init();

        // Keyed by iWeaponID, so a lookup takes a weapon id rather than a row id.
        resWeaponWipe = new RecordTableData<ResWeaponWipe>("Bin/weaponwipe", "iWeaponID");
        resWeaponWipe.Init();

        resRank = new RecordTableData<ResRankDesc>("Bin/rank_desc", "iID");
        resRank.Init();

        // Keyed by iLevel, so a lookup takes a level number directly.
        resLevelUp = new RecordTableData<ResLevelUp>("Bin/levelup", "iLevel");
        resLevelUp.Init();

        resSkill = new RecordTableData<ResSkill>("bin/skill", "iID");
        resSkill.Init();

        resGameScore = new RecordTableData<ResGameScore>("bin/gamescore", "iID");
        resGameScore.Init();

        resItemBag = new RecordTableData<ResItem>("Bin/item", "iID");
        resItemBag.Init();

        resShop = new RecordTableData<ResShopDesc>("Bin/shop_desc", "iID");
        resShop.Init();

        resItemLoot = new RecordTableData<ResItemLootSolution>("Bin/item_loot", "iID");
        resItemLoot.Init();

        resItemLootControl = new RecordTableData<ResItemLootControl>("Bin/item_loot_control", "iID");
        resItemLootControl.Init();

        resItemPool = new RecordTableData<ResItemPool>("Bin/item_pool", "iID");
        resItemPool.Init();

        resItemComposeConf = new RecordTableData<ResItemComposeConf>("Bin/item_compose_conf", "iID");
        resItemComposeConf.Init();

        resSignIn = new RecordTableData<ResSignIn>("Bin/signin", "iID");
        resSignIn.Init();

        resVipDesc = new RecordTableData<ResVipDesc>("Bin/vip_desc", "iID");
        resVipDesc.Init();

        resPayDesc = new RecordTableData<ResPayDesc>("Bin/pay_desc", "iID");
        resPayDesc.Init();

        // The field name differs from the file: add_gold_cost is stored in resAddGoldDesc.
        resAddGoldDesc = new RecordTableData<ResAddGoldCost>("Bin/add_gold_cost", "iID");
        resAddGoldDesc.Init();

        // add_tili_cost is stored in resPowerCost.
        resPowerCost = new RecordTableData<ResAddTiliCost>("Bin/add_tili_cost", "iID");
        resPowerCost.Init();

        resScreenRefresh = new RecordTableData<ResScreenRefreshSolution>("Bin/screen_refresh_solution", "iID");
        resScreenRefresh.Init();

        resRefreshPoint = new RecordTableData<ResRefreshPoint>("Bin/refresh_point", "iID");
        resRefreshPoint.Init();

        resEnemyTeam = new RecordTableData<ResEnemyTeam>("Bin/enemy_team", "iID");
        resEnemyTeam.Init();

        resExplosion = new RecordTableData<ResExplosion>("Bin/explosion", "iID");
        resExplosion.Init();

        resSelfExplosion = new RecordTableData<ResSelfExplosion>("Bin/self_explosion", "iID");
        resSelfExplosion.Init();

        resTankRole = new RecordTableData<ResTankRole>("Bin/tank_role", "iID");
        resTankRole.Init();

        resTankRoleLevel = new RecordTableData<ResTankRoleLevelConf>("Bin/tank_role_level_conf", "iID");
        resTankRoleLevel.Init();

        resTankRoleLevelCost = new RecordTableData<ResTankRoleLevelCostConf>("Bin/tank_role_level_cost_conf", "iID");
        resTankRoleLevelCost.Init();

        resTankRoleRank = new RecordTableData<ResTankRoleRankConf>("Bin/tank_role_rank_conf", "iID");
        resTankRoleRank.Init();

        resTankRoleRankCost = new RecordTableData<ResTankRoleRankCostConf>("Bin/tank_role_rank_cost_conf", "iID");
        resTankRoleRankCost.Init();

        resTankRoleStar = new RecordTableData<ResTankRoleStarConf>("Bin/tank_role_star_conf", "iID");
        resTankRoleStar.Init();

        resTankRoleStarCost = new RecordTableData<ResTankRoleStarCostConf>("Bin/tank_role_star_cost_conf", "iID");
        resTankRoleStarCost.Init();

        resTankRoleDecompose = new RecordTableData<ResTankRoleDecomposeConf>("Bin/tank_role_decompose_conf", "iID");
        resTankRoleDecompose.Init();

        resTankArmItem = new RecordTableData<ResTankArmItem>("Bin/tank_arm", "iID");
        resTankArmItem.Init();

        resTankArmLevelConf = new RecordTableData<ResTankArmLevelConf>("Bin/tank_arm_level_conf", "iID");
        resTankArmLevelConf.Init();

        // Both boss AI tables are keyed by iId.
        resBossAI = new RecordTableData<ResBossAI>("Bin/boss_ai", "iId");
        resBossAI.Init();

        resBossAIConf = new RecordTableData<ResBossAIConf>("Bin/boss_ai_conf", "iId");
        resBossAIConf.Init();

        // Keyed by nID and read into SvrHardCodeOption records.
        resHardCode = new RecordTableData<SvrHardCodeOption>("Bin/hardcode", "nID");
        resHardCode.Init();

        resOnevsNRank = new RecordTableData<ResOneVsNRankConf>("Bin/onevsn", "iID");
        resOnevsNRank.Init();

        Debug.Log("All resource tables are loaded finished: ");


        // The flag is set only after every table above has been built, so if any Init throws, the
        // system stays disabled.
        IsSysEnable = true;

        // Clearing the flag lets LateLoadSoldierTables build the raider tables again after a new
        // SysInitial.
        _raiderLoaded = false;
    }

    /// <summary>
    /// Each field holds the table SysInitial built for it and stays null until SysInitial has run.
    /// </summary>
    public RecordTableData<ResSysNoticeDesc> resSysNotice;
    public RecordTableData<ResPassDesc> resPassDesc;
    public RecordTableData<ResPassStar> resPassStar;
    public RecordTableData<ResTank> resMapObject;
    public RecordTableData<ResStageChapter> resStageChapter;
    public RecordTableData<ResDialogTime> resDialogTime;
    public RecordTableData<ResDialogRes> resDialogRes;
    public RecordTableData<ResTaskDesc> resTaskDesc;
    public RecordTableData<ResChapter> resTaskChapterDesc;
    public RecordTableData<ResTank> resTank;
    public RecordTableData<ResTankTargetLock> resTankTargetLock;
    public RecordTableData<ResCreateTankOrder> resCreateTankOrder;
    public RecordTableData<ResCreateTankPosition> resCreateTankPosition;
    public RecordTableData<ResCampBirth> resCampBirth;
    public RecordTableData<ResBuff> resBuff;
    public RecordTableData<ResLootSolution> resLootSolution;
    public RecordTableData<ResWeapon> resWeapon;
    public RecordTableData<ResWeaponWipe> resWeaponWipe;
    public RecordTableData<ResSkill> resSkill;
    public RecordTableData<ResRankDesc> resRank;
    public RecordTableData<ResLevelUp> resLevelUp;
    public RecordTableData<ResGameScore> resGameScore;
    public RecordTableData<ResItem> resItemBag;
    public RecordTableData<ResItemLootSolution> resItemLoot;
    public RecordTableData<ResItemPool> resItemPool;
    public RecordTableData<ResItemLootControl> resItemLootControl;
    public RecordTableData<ResItemComposeConf> resItemComposeConf;
    public RecordTableData<ResScreenRefreshSolution> resScreenRefresh;
    public RecordTableData<ResRefreshPoint> resRefreshPoint;
    public RecordTableData<ResEnemyTeam> resEnemyTeam;

    public RecordTableData<ResTankRole> resTankRole;
    public RecordTableData<ResTankRoleLevelConf> resTankRoleLevel;
    public RecordTableData<ResTankRoleLevelCostConf> resTankRoleLevelCost;
    public RecordTableData<ResTankRoleRankConf> resTankRoleRank;
    public RecordTableData<ResTankRoleRankCostConf> resTankRoleRankCost;
    public RecordTableData<ResTankRoleStarConf> resTankRoleStar;
    public RecordTableData<ResTankRoleStarCostConf> resTankRoleStarCost;
    public RecordTableData<ResTankRoleDecomposeConf> resTankRoleDecompose;
    
    public RecordTableData<ResTankArmItem> resTankArmItem;
    public RecordTableData<ResTankArmLevelConf> resTankArmLevelConf;
    public RecordTableData<SvrHardCodeOption> resHardCode;

    /// <summary>
    /// The raider tables stay null until LateLoadSoldierTables has run at least once; callers must
    /// invoke it before reading them.
    /// </summary>
    public RecordTableData<ResRaider> resRaider;
    public RecordTableData<ResRaiderLevelAttrConf> resRaiderLevel;
    public RecordTableData<ResRaiderLevelUpConf> resRaiderLevelCost;
    public RecordTableData<ResRaiderSkillUpConf> resRaiderSkillLevelCost;
    public RecordTableData<ResRaiderStarAttrConf> resRaiderStar;
    public RecordTableData<ResRaiderStarUpConf> resRaiderStarCost;
    public RecordTableData<ResRaiderRankAttrConf> resRaiderRank;
    public RecordTableData<ResRaiderRankUpConf> resRaiderRankCost;
    public RecordTableData<ResRaiderDecomposeConf> resRaiderDecompose;
    /// <summary>
    /// True once the raider tables are built; SysInitial resets it.
    /// </summary>
    private bool _raiderLoaded = false;
    public RecordTableData<ResSelfExplosion> resSelfExplosion;
    public RecordTableData<ResExplosion> resExplosion;

    public RecordTableData<ResSignIn> resSignIn;
    public RecordTableData<ResShopDesc> resShop;

    public RecordTableData<ResVipDesc> resVipDesc;
    public RecordTableData<ResPayDesc> resPayDesc;
    public RecordTableData<ResAddGoldCost> resAddGoldDesc;
    public RecordTableData<ResAddTiliCost> resPowerCost;
    //AI
    public RecordTableData<ResBossAI> resBossAI;
    public RecordTableData<ResBossAIConf> resBossAIConf;

    public RecordTableData<ResOneVsNRankConf> resOnevsNRank;

    /// <summary>
    /// Loads the nine raider tables on first call; later calls return at once until SysInitial
    /// clears the flag.
    /// </summary>
    public void LateLoadSoldierTables()
    {
        if (_raiderLoaded)
            return;

        resRaider = new RecordTableData<ResRaider>("bin/raider", "iID");
        resRaider.Init();

        resRaiderLevel = new RecordTableData<ResRaiderLevelAttrConf>("bin/raider_level_conf", "iID");
        resRaiderLevel.Init();

        resRaiderLevelCost = new RecordTableData<ResRaiderLevelUpConf>("bin/raider_level_cost_conf", "iID");
        resRaiderLevelCost.Init();

        resRaiderSkillLevelCost = new RecordTableData<ResRaiderSkillUpConf>("bin/raider_skill_level_cost_conf", "iID");
        resRaiderSkillLevelCost.Init();

        resRaiderStar = new RecordTableData<ResRaiderStarAttrConf>("bin/raider_star_conf", "iID");
        resRaiderStar.Init();

        resRaiderStarCost = new RecordTableData<ResRaiderStarUpConf>("bin/raider_star_cost_conf", "iID");
        resRaiderStarCost.Init();

        resRaiderRank = new RecordTableData<ResRaiderRankAttrConf>("bin/raider_rank_conf", "iID");
        resRaiderRank.Init();

        resRaiderRankCost = new RecordTableData<ResRaiderRankUpConf>("bin/raider_rank_cost_conf", "iID");
        resRaiderRankCost.Init();

        resRaiderDecompose = new RecordTableData<ResRaiderDecomposeConf>("bin/raider_decompose_conf", "iID");
        resRaiderDecompose.Init();

        // The flag is set only after all nine tables have loaded, so a failure part way leaves it
        // false and the next call rebuilds every table.
        _raiderLoaded = true;
    }

    /// <summary>
    /// Set in the constructor; null until one ResCtrlSystem has been created.
    /// </summary>
    public static ResCtrlSystem instance;
}
