/*
 * Runs a scripted tutorial as a table of steps, showing talk panels, tip boxes, highlight circles
 * and masks over the UI or battlefield, and reporting each finished chain to the server. The
 * `Step` field indexes `GuideConfig` and is -1 when no guide runs; `InitializeData`,
 * `LoadFromUserInput`, `CheckLoadFightScene`, `NeedBattleGuide` and `FindUncompletedOptional`
 * choose where it starts, often by asking `CTaskSystem.PickGuideTask`. `NextSubStep` advances
 * through a chain of steps sharing a task id divided by ten, and `FinishFight` advances past
 * battle save points. When a step names a parent, `BackTraceParent` fills `_path` so that
 * `CurrentTask` replays the parent steps first. The display methods each store the object they
 * create in a field, which the Hide and Refresh methods later destroy or move.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Runtime.InteropServices;

using cs;
using COMMON;

public class GuideSystem : CGameSystem
{
    /// <summary>
    /// One tutorial step. `taskId` groups steps into chains by its value divided by ten. For a
    /// SavePoint, `stage` holds the chain's first task id to report; for other battle steps it is
    /// the battle stage. `parentNode` names a step to replay first.
    /// </summary>
    public struct GuideStepInfo
    {
        public int index;
        public TASK_TYPE type;
        public int taskId;
        public int stage;
        public UI_TYPE uiType;
        public string uiName;
        public string tip;
        public int parentNode;

        /// <summary>
        /// Shared by every instance, so `index` counts constructor calls. The table's field
        /// initializers run before the `GuideSystem` constructor body, so on the first instance
        /// each table entry's index equals its array position.
        /// </summary>
        static int Counter = 0;
        public GuideStepInfo(int id, TASK_TYPE t, int _stage, UI_TYPE _uiType, string _uiName, string str, int parent = 0)
        {
            index = Counter++;
            type = t;
            taskId = id;
            stage = _stage;
            uiType = _uiType;
            uiName = _uiName;
            tip = str;
            parentNode = parent;
        }
    }

    /// <summary>
    /// Returned by `CurrentTask` when `Step` is out of range. Its `taskId` is 0 and its `uiName`
    /// and `tip` are null.
    /// </summary>
    private readonly GuideStepInfo _empty;
    /// <summary>
    /// Cached transform of the UI layer's camera, looked up on first need and cleared in
    /// `SysInitial`.
    /// </summary>
    private Transform _uiCamera;
    /// <summary>
    /// Holds either the girl talk panel or the tip box, whichever was shown last. A new one
    /// overwrites the reference without destroying the old object.
    /// </summary>
    private GameObject _goTalk;
    private GameObject _goHilight;
    private GameObject _goBattleMask;
    /// <summary>
    /// Created once by `MaskMainUI` and then only deactivated or reactivated, never destroyed here.
    /// `IsGuiding` therefore checks whether it is active.
    /// </summary>
    private GameObject _goUIMaskCache;
    /// <summary>
    /// Task ids for replaying parent steps. Slot 0 is the current step, and higher slots are
    /// ancestors, replayed from `_pathIndex` downward.
    /// </summary>
    private int[] _path;
    /// <summary>
    /// Index into `_path` of the step `CurrentTask` shows during replay. At -1, or on a zero slot,
    /// replay is over.
    /// </summary>
    private int _pathIndex;
    /// <summary>
    /// Cached half screen height in UI units. Values of zero or below mean not yet computed.
    /// </summary>
    private int _adjustedHalfScreenHeight;

    /// <summary>
    /// Steps are grouped in tens. Within a group, `NextSubStep` moves one entry at a time, and the
    /// group's SavePoint reports the group's first id, for example 5064 reports 5060. The last
    /// constructor argument, as on 5060 to 5050, names the step that opens the needed screen first.
    /// </summary>
    private GuideStepInfo[] GuideConfig = new GuideStepInfo[] {
        new GuideStepInfo( 5000, TASK_TYPE.Battle, 2010101, UI_TYPE.Clickable, "Panel - Battle/BattleGUI/Anchor - Bottom Left/StickBtnMove",    "手指滑动[ffec48]左下角的摇杆[-]按钮，\n移动坦克至[ffec48]黄色箭头[-]处"),
        new GuideStepInfo( 5001, TASK_TYPE.Battle, 2010101, UI_TYPE.GirlTalk, string.Empty,     "赞！现在已进入到战场，试试龙脉科技打造的第一辆坦克！"),
        new GuideStepInfo( 5002, TASK_TYPE.Battle, 2010101, UI_TYPE.Clickable, "Panel - Battle/BattleGUI/Anchor - Bottom Right/Fire UI/Fire1Btn", "点击[ffec48]发炮键[-]，摧毁前方建筑！"),            
        new GuideStepInfo( 5003, TASK_TYPE.Battle, 2010101, UI_TYPE.GirlTalk, string.Empty,     "敌方坦克出现，指挥官，试试你掌握的打炮技术，摧毁它！"),            
        new GuideStepInfo( 5004, TASK_TYPE.Battle, 2010101, UI_TYPE.BattleField, string.Empty,     string.Empty),            
        new GuideStepInfo( 5005, TASK_TYPE.Battle, 2010101, UI_TYPE.GirlTalk, string.Empty,     "干得漂亮，慢着！雷达监测到有几辆敌方坦克正在接近，准备迎击敌人！"),            
        new GuideStepInfo( 5006, TASK_TYPE.Battle, 2010101, UI_TYPE.Clickable, "Panel - Battle/BattleGUI/Anchor - Bottom Right/Fire UI/Fire1Btn", "[ffec48]长按发炮键[-]可自动攻击"),            
        new GuideStepInfo( 5007, TASK_TYPE.Battle, 5000, UI_TYPE.SavePoint, string.Empty,     string.Empty),           

        new GuideStepInfo( 5010, TASK_TYPE.Battle, 2010102, UI_TYPE.GirlTalk, string.Empty,     "指挥官，战场中[ffec48]带感叹号[-]标示的敌人[ffec48]100%会[-]掉落增益，能够极大的[ffec48]丰富战斗体验[-]，试试摧毁这辆坦克！"),            
        new GuideStepInfo( 5011, TASK_TYPE.Battle, 2010102, UI_TYPE.BattleField, string.Empty,     string.Empty),            
        new GuideStepInfo( 5012, TASK_TYPE.Battle, 2010102, UI_TYPE.BattleField, string.Empty,     "[ffec48]无敌增益[-]出现，可在一定时间内获得\n[ffec48]完全无敌[-]的特效，快来拾取吧！"),            
        new GuideStepInfo( 5013, TASK_TYPE.Battle, 5010, UI_TYPE.SavePoint, string.Empty,     string.Empty),    

        new GuideStepInfo( 5020, TASK_TYPE.Battle, 2010103, UI_TYPE.BattleField, "AllMapItems/MapItems2/HomeBase_01",     "指挥官，这就是我们[ffec48]燃烧军的营地[-]，敌人会对他[ffec48]造成伤害[-]，[ffec48]营地被打摧毁，则闯关失败[-]，请保护好它！"),            
        new GuideStepInfo( 5021, TASK_TYPE.Battle, 2010103, UI_TYPE.BattleField, "SilverTreasure 0",     "战场中[ffec48]黄金色宝箱[-]，同样可以掉落各种增益，无敌，加速，营地回血，坦克回血，定身敌人，火力加强..."),            
        new GuideStepInfo( 5022, TASK_TYPE.Battle, 5020, UI_TYPE.SavePoint, string.Empty,     string.Empty),  
        
        new GuideStepInfo( 5030, TASK_TYPE.MainCity, 0, UI_TYPE.GirlTalk, string.Empty,     "指挥官，欢迎回到[ffec48]燃烧军基地[-]，欢迎你正式进入[ffec48]全民打坦克[-]的世界！"),
        new GuideStepInfo( 5031, TASK_TYPE.MainCity, 0, UI_TYPE.Animation, "Main/Anchor - BottomRight/BtnSetting",     "xs_tkk"),
        new GuideStepInfo( 5032, TASK_TYPE.MainCity, 0, UI_TYPE.Animation, "Building/TankRole/MainSceneBuilding02_0",     "xs_rwxt"),           
        new GuideStepInfo( 5033, TASK_TYPE.MainCity, 5030, UI_TYPE.SavePoint, string.Empty,     string.Empty),

        new GuideStepInfo( 5040, TASK_TYPE.MainCity, 0, UI_TYPE.Clickable, "Main/Anchor - BottomRight/BtnSetting",     "有任务奖励可以领取！"),
        new GuideStepInfo( 5041, TASK_TYPE.MainCity, 0, UI_TYPE.Clickable, "Main/Anchor - BottomRight/sideButtons/storyTaskbtn",     "点击剧情任务"),
        new GuideStepInfo( 5042, TASK_TYPE.Rewards, 0, UI_TYPE.GridFirstItem, "StoryTask/dialog/Scroll View/Grid/",     "点击领取奖励"),
        new GuideStepInfo( 5043, TASK_TYPE.Rewards, 5040, UI_TYPE.SavePoint, string.Empty,     string.Empty),
        new GuideStepInfo( 5044, TASK_TYPE.None, 0, UI_TYPE.BackButton, string.Empty,     "返回主城"),

        new GuideStepInfo( 5050, TASK_TYPE.MainCity, 0, UI_TYPE.Buildings, "Building/TankRole/MainSceneBuilding02_0",     "点击打开坦克库！"),
        new GuideStepInfo( 5051, TASK_TYPE.TankRole, 0, UI_TYPE.GirlTalk, string.Empty,     "指挥官，您能把获得材料用于[ffec48]坦克和装备的强化[-]，下面请跟我来吧！"),
        new GuideStepInfo( 5052, TASK_TYPE.TankRole, 5050, UI_TYPE.SavePoint, string.Empty,     string.Empty),

        new GuideStepInfo( 5060, TASK_TYPE.TankRole, 0, UI_TYPE.Clickable, "TankRole/BkgFrame/Actived/Group/TabInfo/Window1/UpgradeBtn",     "点击升级", 5050),
        new GuideStepInfo( 5061, TASK_TYPE.TankRole, 0, UI_TYPE.Clickable, "TankRole/BkgFrame/Actived/Upgrade/StuffSel/AutoBtn",     "点击自动选材"),
        new GuideStepInfo( 5062, TASK_TYPE.TankRole, 0, UI_TYPE.Unclickable, "TankRole/BkgFrame/Actived/Upgrade/AttrPart/AttrList/Attr2",     "当材料满足可以升级时候，这里可以预览到升级后的[ffec48]属性提升值[-]"),
        new GuideStepInfo( 5063, TASK_TYPE.TankRole, 0, UI_TYPE.Clickable, "TankRole/BkgFrame/Actived/Upgrade/AttrPart/Button Upgrade",     "确认升级"),
        new GuideStepInfo( 5064, TASK_TYPE.TankRole, 5060, UI_TYPE.SavePoint, string.Empty,     string.Empty),
        new GuideStepInfo( 5065, TASK_TYPE.TankRole, 0, UI_TYPE.EmptySpace, string.Empty,     "点击[ffec48]任意外围区域[-]，关闭升级界面"),

        new GuideStepInfo( 5070, TASK_TYPE.TankRole, 0, UI_TYPE.Clickable, "TankRole/BkgFrame/Actived/Group/ArmPart/Arm/Arm1",     "点击装备图标", 5050),
        new GuideStepInfo( 5071, TASK_TYPE.TankRole, 0, UI_TYPE.Clickable, "ArmUpgrade/Top/LevelUp/Normal/LevelUpBtn",     "点击升级"),
        new GuideStepInfo( 5072, TASK_TYPE.TankRole, 5070, UI_TYPE.SavePoint, string.Empty,     string.Empty),
        new GuideStepInfo( 5075, TASK_TYPE.TankRole, 0, UI_TYPE.Optional, "ArmUpgrade/Top/Tabs/RankUpTab",     "恭喜你完成升级操作，装备[ffec48]升级到满级[-]且坦克达到[ffec48]一定等级[-]可进阶，装备升级是[ffec48]变强必经之路[-]，现在您可以[ffec48]继续升级装备[-]。", 5050),            
        new GuideStepInfo( 5076, TASK_TYPE.TankRole, 5075, UI_TYPE.SavePoint, string.Empty,     string.Empty),

        new GuideStepInfo( 5080, TASK_TYPE.MainCity, 0, UI_TYPE.Optional, "Building/Stage/Scene_0016",     "进入战役之门"),
        new GuideStepInfo( 5081, TASK_TYPE.MainCity, 5080, UI_TYPE.SavePoint, string.Empty,     string.Empty),

        new GuideStepInfo( 5090, TASK_TYPE.Battle, 2010104, UI_TYPE.GirlTalk, "Fortress Green 01",     "指挥官：前方发现[ffec48]攻击性很强且会不停瞄准你[-]的炮台，建议：[ffec48]优先干掉它[-]！"),            
        new GuideStepInfo( 5091, TASK_TYPE.Battle, 5090, UI_TYPE.SavePoint, string.Empty,     string.Empty),

        new GuideStepInfo( 5100, TASK_TYPE.Battle, 2010105, UI_TYPE.GirlTalk, string.Empty,     "指挥官，发现血多皮厚的[ffec48]精英怪[-]！提醒：[ffec48]注意它的血量和三颗炮弹！[-]"),            
        new GuideStepInfo( 5101, TASK_TYPE.Battle, 2010105, UI_TYPE.BattleField, string.Empty,     string.Empty),            
        new GuideStepInfo( 5102, TASK_TYPE.Battle, 5100, UI_TYPE.SavePoint, string.Empty,     string.Empty),                       

        new GuideStepInfo( 5110, TASK_TYPE.Battle, 2010106, UI_TYPE.GirlTalk, "tank9011",     "指挥官，帝国军攻城巨兽冲过来了！遇到BOSS不要怕，试试[ffec48]绕到BOSS两边伏击[-]。"),            
        new GuideStepInfo( 5111, TASK_TYPE.Battle, 2010106, UI_TYPE.BattleField, string.Empty,     "发现伏击点"),            
        new GuideStepInfo( 5112, TASK_TYPE.Battle, 5110, UI_TYPE.SavePoint, string.Empty,     string.Empty),                       
        
        new GuideStepInfo( 5120, TASK_TYPE.MainCity, 0, UI_TYPE.Animation, "Building/EndlessRoad/MainSceneBuilding01",     "xs_wjzl"),
        new GuideStepInfo( 5121, TASK_TYPE.MainCity, 0, UI_TYPE.Animation, "Building/Lottery/mainscenebuilding05",     "xs_wbj"),
        new GuideStepInfo( 5122, TASK_TYPE.MainCity, 5120, UI_TYPE.SavePoint, string.Empty,     string.Empty),

        new GuideStepInfo( 5130, TASK_TYPE.MainCity, 0, UI_TYPE.Buildings, "Building/Lottery/mainscenebuilding05",     string.Empty),
        new GuideStepInfo( 5131, TASK_TYPE.Lottery, 0, UI_TYPE.GirlTalk, string.Empty,     "[ffec48]免费赠送[-]你两个奇兵，都是[ffec48]燃烧远征军[-]核心人物，可以增强队伍实力！"),
        new GuideStepInfo( 5132, TASK_TYPE.Lottery, 0, UI_TYPE.Clickable, "Lottery/Lottery/SmallBox/BuyOne/BuyBtn",     "购买坦克经验卡，看看有什么惊喜！"),
        new GuideStepInfo( 5133, TASK_TYPE.Lottery, 5130, UI_TYPE.SavePoint, string.Empty,     string.Empty),
        new GuideStepInfo( 5134, TASK_TYPE.Lottery, 0, UI_TYPE.Clickable, "Lottery/SingleLoot/Bottom/ConfirmBtn",     "点击确定"),
        new GuideStepInfo( 5140, TASK_TYPE.Lottery, 0, UI_TYPE.Clickable, "Lottery/Lottery/BigBox/BuyOne/BuyBtn",     "再购买个一个坦克经验卡！", 5130),
        new GuideStepInfo( 5141, TASK_TYPE.Lottery, 5140, UI_TYPE.SavePoint, string.Empty,     string.Empty),
        new GuideStepInfo( 5142, TASK_TYPE.Lottery, 0, UI_TYPE.Clickable, "Lottery/SingleLoot/Bottom/ConfirmBtn",     "点击确定"),
        new GuideStepInfo( 5143, TASK_TYPE.None, 0, UI_TYPE.BackButton, string.Empty,     "返回主城"),

        new GuideStepInfo( 5150, TASK_TYPE.MainCity, 0, UI_TYPE.Buildings, "Building/TankRole/MainSceneBuilding02_0",     "进入坦克库"),
        new GuideStepInfo( 5151, TASK_TYPE.TankRole, 0, UI_TYPE.Clickable, "TankRole/BkgFrame/Actived/Group/Bottom/SoldierBtn",     "点击奇兵按钮", 5150),
        new GuideStepInfo( 5152, TASK_TYPE.Soldier, 0, UI_TYPE.GirlTalk, string.Empty,     "不同位置的奇兵[ffec48]作用不同[-]，“护卫”位置奇兵更注重[ffec48]无尽模式出战跟随[-]，“车内奇兵”更注重[ffec48]属性加成[-]，记得灵活搭配奇兵哦"),
        new GuideStepInfo( 5153, TASK_TYPE.Soldier, 0, UI_TYPE.Clickable, "SoldierEquip/Decorates/+ 4",     "点击奇兵槽，打开奇兵阵列"),
        new GuideStepInfo( 5154, TASK_TYPE.Soldier, 0, UI_TYPE.Clickable, "SoldierSelect/ScrollView/Grid/9889994001",     "选择燃烧中尉"),
        new GuideStepInfo( 5155, TASK_TYPE.Soldier, 0, UI_TYPE.GirlTalk, string.Empty,     "燃烧中尉已加入您的队伍。"),
        new GuideStepInfo( 5156, TASK_TYPE.Soldier, 5150, UI_TYPE.SavePoint, string.Empty,     string.Empty),
        new GuideStepInfo( 5160, TASK_TYPE.Soldier, 0, UI_TYPE.Clickable, "SoldierEquip/Decorates/+ 5",     "再次选择奇兵加入", 5151),
        new GuideStepInfo( 5161, TASK_TYPE.Soldier, 0, UI_TYPE.Clickable, "SoldierSelect/ScrollView/Grid/9889994004",     "选择战机少女"),
        new GuideStepInfo( 5162, TASK_TYPE.Soldier, 0, UI_TYPE.GirlTalk, string.Empty,     "战机少女已加入您的队伍。忘记告诉你了，“护卫”位置的奇兵也可以给[ffec48]队伍属性加成[-]，下面请跟我来！"),
        new GuideStepInfo( 5163, TASK_TYPE.Soldier, 5160, UI_TYPE.SavePoint, string.Empty,     string.Empty),
        new GuideStepInfo( 5164, TASK_TYPE.None, 0, UI_TYPE.BackButton, string.Empty,     "返回主城"),

        new GuideStepInfo( 5170, TASK_TYPE.MainCity, 0, UI_TYPE.Buildings, "Building/EndlessRoad/MainSceneBuilding01",     "开启无尽之路"),
        new GuideStepInfo( 5171, TASK_TYPE.MainCity, 5170, UI_TYPE.SavePoint, string.Empty,     string.Empty),

        new GuideStepInfo( 5180, TASK_TYPE.MainCity, 0, UI_TYPE.Animation, "Building/SteelArena/mainscenebuilding09",     "xs_jhsd"),
        new GuideStepInfo( 5181, TASK_TYPE.MainCity, 0, UI_TYPE.Buildings, "Building/SteelArena/mainscenebuilding09",     string.Empty),
        new GuideStepInfo( 5182, TASK_TYPE.Steel, 0, UI_TYPE.GirlTalk, string.Empty,     "欢迎来到[ffec48]钢铁竞技场[-]，可以和别人的玩家一决高下，排名越高，奖励越丰富！更多详情请查看[ffec48]规则说明[-]。"),
        new GuideStepInfo( 5183, TASK_TYPE.Steel, 5180, UI_TYPE.SavePoint, string.Empty,     string.Empty),

        new GuideStepInfo( 5190, TASK_TYPE.MainCity, 0, UI_TYPE.Animation, "Building/Fort/mainscenebuilding07",     "xs_yxsk"),
        new GuideStepInfo( 5191, TASK_TYPE.MainCity, 0, UI_TYPE.Buildings, "Building/Fort/mainscenebuilding07",     string.Empty),
        new GuideStepInfo( 5192, TASK_TYPE.Fort, 0, UI_TYPE.GirlTalk, string.Empty,     "[ffec48]时空要塞[-]中拼的就是持久，挑战过程中每一轮会遇到不同敌人，记得要[ffec48]精心使用坦克[-]来获取丰富奖励哦"),
        new GuideStepInfo( 5193, TASK_TYPE.Fort, 5190, UI_TYPE.SavePoint, string.Empty,     string.Empty),
    };

    /// <summary>
    /// Screen or mode in which a step runs. For Battle steps, `NextSubStep` leaves the advance
    /// across chains to `FinishFight`.
    /// </summary>
    public enum TASK_TYPE
    {
        None,
        Battle,
        MainCity,
        TankRole,
        Rewards,
        Shop,
        Soldier,
        Lottery,

        Endless,

        Steel,
        Fort,
    }

    /// <summary>
    /// Selects how a step is presented and how `CalculateMaskPos` finds its target position.
    /// </summary>
    public enum UI_TYPE
    {
        None,
        Clickable,
        Unclickable,
        Animation,
        EmptySpace,
        Buildings,
        BackButton,
        BattleField,
        GridFirstItem,
        GirlTalk,
        /// <summary>
        /// Marks the end of a chain. Reaching it reports the chain's first task id, stored in
        /// `stage`, as finished.
        /// </summary>
        SavePoint,
        /// <summary>
        /// Marks a chain that is only started by `FindUncompletedOptional`. Finishing such a chain
        /// ends the guide through `ResetTask` instead of moving on.
        /// </summary>
        Optional,
    }

    /// <summary>
    /// `_empty` takes the next counter value after the table entries, because field initializers
    /// have already built the table.
    /// </summary>
    public GuideSystem()
    {
        szSysName = "GuideSystem";
        _empty = new GuideStepInfo(0, TASK_TYPE.None, 0, UI_TYPE.None, null, null);
    }

	/// <summary>
	/// Resets `Step` and allocates a fresh `_path`. Cached object references are dropped without
	/// destroying them, and the cached screen height is cleared so it is recomputed.
	/// </summary>
	public override void SysInitial () 
    {
        ResetTask();

        _uiCamera = null;
        _goTalk = null;
        _goHilight = null;
        _goBattleMask = null;
        _adjustedHalfScreenHeight = -1;
    }

    /// <summary>
    /// Jumps to the first entry with the given task id. If no entry matches, `Step` keeps its
    /// value, and the parent chain is then traced from wherever `Step` stands.
    /// </summary>
    public void LoadFromUserInput(int taskId)
    {
        for (int i = 0; i < GuideConfig.Length; ++i)
        {
            if (GuideConfig[i].taskId == taskId)
            {
                Step = i;
                break;
            }
        }

        BackTraceParent();
    }

    /// <summary>
    /// Picks the starting step from the server's task records. It takes the first record with an id
    /// in the guide range and status 0. If that id lands on an Optional step, it clears `Step` and
    /// keeps scanning, because optional chains start elsewhere.
    /// </summary>
    public void InitializeData(CSTask task)
    {
        TaskStatusRecord records = (task != null ? task.stTaskStatusRecord : null);
        if (records == null) return;

        int maxTaskId = 0;
        for (int i = 0; i < records.wTaskNum; ++i)
        {
            // Despite the name, this holds the current record's id, not a maximum.
            maxTaskId = records.astTaskStatus[i].iTaskID;
            if (maxTaskId >= 5000 && maxTaskId < 5500 && records.astTaskStatus[i].iStatus == 0)
            {
                // `FindStep` returns -1 for ids missing from the table. The range check below
                // keeps such a value from indexing the array.
                Step = FindStep(maxTaskId);
                if (Step >= 0 && Step < GuideConfig.Length && GuideConfig[Step].uiType == UI_TYPE.Optional)
                {
                    Step = -1;
                    continue;
                }
                break;
            }
        }
        Debug.Log("Fresher guide task begin at step: " + Step);
        // Runs even when no record matched. With `Step` at -1 the trace loop does not run and
        // `_path` stays empty.
        BackTraceParent();
    }

    /// <summary>
    /// Decides whether to load a fight scene for the guide. A guide already in progress always
    /// answers yes. Otherwise one of the three opening battle chains is offered to the task system,
    /// and a positive answer sets `Step` to that chain's first entry.
    /// </summary>
    public bool CheckLoadFightScene()
    {
        if (Step >= 0) return true;

        int[] tasks = { 5000, 5010, 5020 };
        CTaskSystem sys = CGameRoot.GetGameSystem<CTaskSystem>();
        int taskId = sys.PickGuideTask(tasks);
        if (taskId > 0)
        {
            Step = FindStep(taskId);
        }

        Debug.Log("Fresher guide enter = " + Step + ", task id = " + (Step >= 0 ? GuideConfig[Step].taskId.ToString() : string.Empty));
        return Step >= 0;
    }

    /// <summary>
    /// Looks for an optional chain of the given screen type to start. A 5080 entry is chosen when
    /// the task system picks 5090 from {5070, 5090}. The 5180 and 5190 entries are chosen when
    /// their task is picked and the player's level is at least 20 or 35 respectively.
    /// </summary>
    public bool FindUncompletedOptional(TASK_TYPE taskType)
    {
        CTaskSystem sys = CGameRoot.GetGameSystem<CTaskSystem>();

        int[] tasks = null;
        int taskId = 0;
        for (int i = 0; i < GuideConfig.Length; ++i)
        {
            // Only entries of the requested screen type are considered; the first qualifying one
            // wins.
            if (GuideConfig[i].type != taskType) continue;

            if (GuideConfig[i].uiType == UI_TYPE.Optional)
            {
                if (GuideConfig[i].taskId == 5080)
                {
                    tasks = new int[] { 5070, 5090 };
                    taskId = sys.PickGuideTask(tasks);
                    if (taskId == 5090)
                    {
                        Step = i;
                        break;
                    }
                }
                // Any other Optional entry is never started from here.
                continue;
            }

            if (GuideConfig[i].taskId == 5180 || GuideConfig[i].taskId == 5190)
            {
                tasks = new int[] { GuideConfig[i].taskId };
                taskId = sys.PickGuideTask(tasks);
                if (taskId != 0)
                {
                    CPlayerSystem sysPlayer = CGameRoot.GetGameSystem<CPlayerSystem>();
                    if ((sysPlayer.roleData.iLevel >= 20 && taskId == 5180) || (sysPlayer.roleData.iLevel >= 35 && taskId == 5190))
                    {
                        Step = i;
                        break;
                    }
                }
            }
        }

        // Tests `Step` as it stands, so a step already set before this call also yields true.
        if (Step >= 0 && Step < GuideConfig.Length)
        {
            Debug.Log("Fresher guide optional step uncompleted = " + Step + ", task id = " + GuideConfig[Step].taskId);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns whether the battle on `curStage` should be guided. The current step qualifies when
    /// it is a Battle step for that stage. Otherwise the later battle chains are offered to the
    /// task system, and a picked chain whose stage differs clears `Step`.
    /// </summary>
    public bool NeedBattleGuide(int curStage)
    {
        bool isGuiding = false;
        if (Step >= 0 && Step < GuideConfig.Length)
        {
            GuideStepInfo step = GuideConfig[Step];
            if (step.type == TASK_TYPE.Battle)
            {
                if (step.uiType == UI_TYPE.SavePoint)
                {
                    // A SavePoint's own `stage` holds a task id, so the stage comes from the entry
                    // before it. Every Battle SavePoint in the table follows a Battle step of its
                    // chain.
                    isGuiding = (GuideConfig[Step - 1].stage == curStage);
                }
                else
                {
                    isGuiding = (step.stage == curStage);
                }
            }
        }
        if (isGuiding) return true;

        int[] tasks = { 5030, 5090, 5100, 5110 };
        CTaskSystem sys = CGameRoot.GetGameSystem<CTaskSystem>();
        int taskId = sys.PickGuideTask(tasks);
        // 5030 is a MainCity chain, so picking it does not start a battle guide. In that case, and
        // when nothing is picked, `Step` is left as is and its sign decides the result.
        if (taskId > 0 && taskId != 5030)
        {
            Step = FindStep(taskId);
            if (GuideConfig[Step].stage != curStage)
            {
                Step = -1;
            }
        }
        return Step >= 0;
    }

    /// <summary>
    /// Moves to the next thing to show. While replaying a parent path, it only walks `_pathIndex`
    /// down. After that, it advances `Step` within the chain, and between chains only for
    /// non-Battle steps. Non-battle save points are reported here and then skipped over.
    /// </summary>
    public void NextSubStep()
    {
        if (Step < 0 || Step >= GuideConfig.Length) return;

        // Replay goes from the oldest ancestor down to slot 0, the step itself. Only when
        // `_pathIndex` passes below zero does `Step` move on.
        if (IsInBackTrace)
        {
            _pathIndex--;
            if (_pathIndex >= 0)
            {
                return;
            }
        }

        if (Step + 1 < GuideConfig.Length)
        {
            // Integer division groups ids by tens. For example, 5062/10 and 5063/10 are both 506,
            // so the step moves within the chain. 5065/10 and 5070/10 differ, so this is a chain
            // change.
            if (Mathf.FloorToInt(GuideConfig[Step].taskId / 10) == Mathf.FloorToInt(GuideConfig[Step + 1].taskId / 10))
            {
                // Taken before `Step` moves, so it reflects whether the step being left was
                // Optional. This matters because 5075 is Optional and is followed directly by its
                // save point.
                bool isOptionalChain = (GuideConfig[Step].uiType == UI_TYPE.Optional);
                Step++;
                if (GuideConfig[Step].uiType == UI_TYPE.SavePoint && GuideConfig[Step].type != TASK_TYPE.Battle)
                {
                    int finishStage = GuideConfig[Step].stage;
                    ReportTaskFinish(finishStage);
                    if (!isOptionalChain)
                    {
                        // The SavePoint's stage is its chain's first id. For example, 5076 points
                        // back to 5075, so reaching the save point of a chain whose head is
                        // Optional also ends the guide.
                        int idx = FindStep(finishStage);
                        isOptionalChain = (GuideConfig[idx].uiType == UI_TYPE.Optional);
                    }
                    if (isOptionalChain)
                    {
                        ResetTask();
                    }
                    else
                    {
                        // Skips past the save point to the first entry of the next chain, such as
                        // 5043 to 5044.
                        Step++;
                    }
                }
            }
            else if (GuideConfig[Step].type != TASK_TYPE.Battle)
            {
                // Crosses into the next chain for non-battle steps. Battle chains stop here until
                // `FinishFight` moves them on.
                Step++;
            }
        }
        else
        {
            ResetTask();
        }

        if (Step > 0 && Step < GuideConfig.Length)
        {
            // The 5180 and 5190 chains are only entered directly through
            // `FindUncompletedOptional`, so reaching them by advancing ends the guide.
            if (GuideConfig[Step].taskId == 5180 || GuideConfig[Step].taskId == 5190)
            {
                ResetTask();
                return;
            }
        }
    }

    /// <summary>
    /// Called after a fight. It acts only when `Step` sits on a save point. It reports the chain's
    /// first id, then moves on for the three opening battle chains (5000, 5010 and 5020), so 5022
    /// leads to the 5030 MainCity chain. Later battle chains end the guide.
    /// </summary>
    public void FinishFight(int stage)
    {
        if (Step < 0) return;

        GuideStepInfo step = GuideConfig[Step];
        if (step.uiType != UI_TYPE.SavePoint) return;
        ReportTaskFinish(step.stage);

        if (step.stage <= 5020)
        {
            Step++;
        }
        else
        {
            ResetTask();
        }
    }

    /// <summary>
    /// Shows the girl talk panel under the UI camera. It passes the pause flag and click callback
    /// to its `ClickContinueGame` component and slides it up from below the screen. For example,
    /// with an adjusted half height of 360, the tween runs from y -660 to -266.
    /// </summary>
    public void GuideGirlTalk(string tip, bool pauseGame, Callback clickCallback)
    {
        if (_uiCamera == null)
        {
            _uiCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI).transform;
        }

        Transform uiCamera = _uiCamera;
        Vector3 pos = new Vector3(0f, -2f, 0f);

        _goTalk = MapHelper.LoadResource("Guide/Panel - Guide Girl", pos, uiCamera);

        if (_goTalk != null)
        {
            _goTalk.transform.localEulerAngles = Vector3.zero;
            _goTalk.transform.localScale = Vector3.one;

            ClickContinueGame cmp = _goTalk.GetComponent<ClickContinueGame>();
            if (cmp != null)
            {
                cmp.NeedPause = pauseGame;
                cmp.ClickToContinue = clickCallback;
            }

            TweenPosition tween = _goTalk.GetComponent<TweenPosition>();
            if (tween != null)
            {
                tween.from = new Vector3(0f, -AdjustScreenHeight() - 300, 0f);
                tween.to = new Vector3(0f, -AdjustScreenHeight() + 94, 0f);
            }

            SetText(_goTalk.transform, tip, 0);
        }
    }

    /// <summary>
    /// Shows a tip box beside a highlighted point. It keeps the box outside a circle of radius 130
    /// times `avoidScale` and inside the screen. An empty or null tip shows nothing and leaves
    /// `_goTalk` unchanged.
    /// </summary>
    public void GuideTipBox(string tip, Vector3 pos, Transform parent, bool avoidCircle = true, float avoidScale = 1f)
    {
        if (string.IsNullOrEmpty(tip)) return;

        if (parent == null)
        {
            if (_uiCamera == null)
            {
                _uiCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI).transform;
            }

            parent = _uiCamera;
        }

        // Screen bounds below are in UI camera local units. A position under a parent that is not
        // a camera is first moved into that camera's space, and the box is then attached to the
        // camera.
        if (avoidCircle && parent.camera == null)
        {
            if (_uiCamera == null)
            {
                _uiCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI).transform;
            }

            pos = parent.TransformPoint(pos);
            pos = _uiCamera.InverseTransformPoint(pos);

            parent = _uiCamera;
        }

        _goTalk = MapHelper.LoadResource("Guide/Panel - Guide Text", Vector3.zero, parent);
        _goTalk.transform.localEulerAngles = Vector3.zero;
        _goTalk.transform.localScale = Vector3.one;

        // With an inset of 10, the returned width is the printed text width plus 20. The
        // background sprite adds another 60.
        int txtWidth = SetText(_goTalk.transform, tip, 10);
        int radius = (int)(130 * avoidScale);

        Transform child = _goTalk.transform.FindChild("Guide box");
        if (child != null)
        {
            UISprite bg = child.GetComponent<UISprite>();
            bg.width = txtWidth + 60;
        }

        // Half the box width plus margin. For example, a text width of 200 gives an `off` of 130.
        int off = (int)(txtWidth * 0.5f) + 30;
        Vector3 offset = Vector3.zero;
        if (avoidCircle)
        {
            float adjustment = UIRoot.list[0].pixelSizeAdjustment;
            float halfWidth = Screen.width * adjustment * 0.5f;
            float halfHeight = Screen.height * adjustment * 0.5f;

            // Prefers the left of the circle when a full box width fits there. For example, with
            // `pos.x` 0, radius 130, `off` 130 and half width 480, 0-130-260 = -390 > -480, so
            // `offset.x` becomes -260. Near the top or bottom edge, the box is nudged 60 units
            // inward.
            if (pos.x - radius - off * 2 > -halfWidth)
            {
                offset.x = -(radius + off);
                if (pos.y + 60 > halfHeight)
                {
                    offset.y = -60;
                }
                else if (pos.y - 60 < -halfHeight)
                {
                    offset.y = 60;
                }
            }
            else if (pos.x + radius + off * 2 < halfWidth)
            {
                offset.x = (radius + off);
                if (pos.y + 60 > halfHeight)
                {
                    offset.y = -60;
                }
                else if (pos.y - 60 < -halfHeight)
                {
                    offset.y = 60;
                }
            }
            else
            {
                // When neither side fits, the box goes above or below the circle. As a last resort
                // it is pinned 60 units inside the edge nearer to the point.
                if (pos.y + radius + 60 < halfHeight)
                {
                    offset.y = radius + 60;
                }
                else if (pos.y - radius - 60 > -halfHeight)
                {
                    offset.y = -radius - 60;
                }
                else
                {
                    offset.y = (pos.y > 0 ? halfHeight - 60 : -halfHeight + 60);
                }

                float maxRight = 0, maxLeft = 0;
                maxLeft = pos.x - off;
                maxRight = pos.x + off;

                // Shifts the box horizontally so that neither edge leaves the screen. If both
                // edges are out, the right-edge shift wins.
                if (maxLeft < -halfWidth)
                {
                    offset.x = -halfWidth - maxLeft;
                }

                if (maxRight > halfWidth)
                {
                    offset.x = halfWidth - maxRight;
                }
            }
        }

        _goTalk.transform.localPosition = pos + offset;
    }

    /// <summary>
    /// Shows the highlight circle at `pos` under `parent`, or under the UI camera when `parent` is
    /// null. The flags hide the arrow or the hole mask, make the mask almost fully transparent, or
    /// strip the animation, hand and wave for a plain circle.
    /// </summary>
    public void CircleGuide(bool withArrow, bool mask, Vector3 pos, Transform parent, bool simple = false, bool transparent = false, float scale = 1f)
    {
        if (parent == null)
        {
            if (_uiCamera == null)
            {
                _uiCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI).transform;
            }

            parent = _uiCamera;
        }

        _goHilight = MapHelper.LoadResource("Guide/Panel - Guide Circle", Vector3.zero, parent);
        if (_goHilight != null)
        {
            _goHilight.transform.localPosition = pos;
            _goHilight.transform.localEulerAngles = Vector3.zero;
            _goHilight.transform.localScale = new Vector3(scale, scale, scale);

            Transform child = null;
            if (!withArrow)
            {
                child = _goHilight.transform.FindChild("Arrow");
                if (child != null)
                {
                    child.gameObject.SetActive(false);
                }
            }

            child = _goHilight.transform.FindChild("HoleMask");
            if (!mask)
            {
                if (child != null)
                {
                    child.gameObject.SetActive(false);
                }
            }
            else
            {
                if (transparent && child != null)
                {
                    // Alpha 0.01 rather than disabling keeps the mask object active while making
                    // it nearly invisible.
                    child.renderer.material.color = new Color(0, 0, 0, 0.01f);
                }
            }

            if (simple)
            {
                Animator anim = _goHilight.GetComponent<Animator>();
                if (anim != null)
                {
                    anim.enabled = false;
                }

                child = _goHilight.transform.FindChild("Hand");
                if (child != null)
                {
                    NGUITools.SetActive(child.gameObject, false);
                }

                child = _goHilight.transform.FindChild("Wave Circle");
                if (child != null)
                {
                    NGUITools.SetActive(child.gameObject, false);
                }
            }
        }
    }

    /// <summary>
    /// Places the battlefield hole mask at a world position with no parent. It scales only x and y.
    /// </summary>
    public void MaskBattleField(Vector3 pos, float scale = 1f, bool transparent = true, bool showArrow = false)
    {
        _goBattleMask = MapHelper.LoadResource("Guide/HoleMask", pos, null);
        if (_goBattleMask != null)
        {
            _goBattleMask.transform.localScale = new Vector3(scale, scale, 1f);

            if (showArrow)
            {
                // Relies on the prefab having at least two children, the second being the arrow.
                _goBattleMask.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Covers the main UI with a click-to-continue mask. It is built once from the prefab and
    /// cached, and later calls only reactivate it and update it. If the prefab is missing, nothing
    /// is shown. `transparent` hides the sprite, and `shieldclick` is passed to the
    /// `ClickContinueGameEx` component.
    /// </summary>
    public void MaskMainUI(bool transparent, float shieldclick = 1f, bool showText = true)
    {
        if (_goUIMaskCache == null)
        {
            GameObject prefab = Resources.Load("Guide/UIMask") as GameObject;
            if (prefab == null)
            {
                return;
            }

            _goUIMaskCache = GameObject.Instantiate(prefab) as GameObject;
            Camera cam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
            if (cam != null)
            {
                _goUIMaskCache.name = "GuideUIMask";
                _goUIMaskCache.transform.parent = cam.transform;
                _goUIMaskCache.transform.localScale = Vector3.one;
                _goUIMaskCache.transform.localPosition = Vector3.zero;
            }
        }
        else
        {
            NGUITools.SetActive(_goUIMaskCache, true);
        }

        UISprite spr = _goUIMaskCache.GetComponentInChildren<UISprite>();
        if (spr != null)
        {
            spr.enabled = (transparent ? false : true);
        }

        UILabel label = _goUIMaskCache.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            // A single space rather than an empty string is used when no text is wanted.
            label.text = (showText ? "点击任意地方继续" : " ");
        }

        ClickContinueGameEx wideClick = _goUIMaskCache.GetComponentInChildren<ClickContinueGameEx>();
        if (wideClick != null)
        {
            wideClick.ShieldClick = shieldclick;
        }
    }

    public void HideTalk()
    {
        if (null != _goTalk)
        {
            GameObject.Destroy(_goTalk);
            _goTalk = null;
        }
    }

    /// <summary>
    /// Destroys both the circle and the battlefield mask. The talk or tip box is removed separately
    /// by `HideTalk`.
    /// </summary>
    public void HideHilight()
    {
        if (null != _goHilight)
        {
            GameObject.Destroy(_goHilight);
            _goHilight = null;
        }

        if (null != _goBattleMask)
        {
            GameObject.Destroy(_goBattleMask);
            _goBattleMask = null;
        }
    }

    public void RefreshBattleMaskPosition(Vector3 pos)
    {
        if (_goBattleMask != null)
        {
            _goBattleMask.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Moves the circle to a new local position and shifts the tip box by the same delta, so the
    /// two keep their relative placement.
    /// </summary>
    public void RefreshClickablePosition(Vector3 pos)
    {
        if (_goHilight != null)
        {
            Vector3 offset = pos - _goHilight.transform.localPosition;
            _goHilight.transform.localPosition = pos;
            if (_goTalk != null)
            {
                _goTalk.transform.localPosition += offset;
            }
        }
    }

    /// <summary>
    /// Returns the step's target position in `parent` local space, or the zero vector when the
    /// target cannot be found or the type has no target. GirlTalk, BattleField and SavePoint steps
    /// are not handled in the switch and also give zero.
    /// </summary>
    public Vector3 CalculateMaskPos(GuideStepInfo stepInfo, Transform parent)
    {
        Vector3 pos = Vector3.zero;
        UI_TYPE type = stepInfo.uiType;
        // An Optional step naming a scene building, such as 5080, is located like a building.
        // Other Optional steps, such as 5075, are found as UI children.
        if (type == UI_TYPE.Optional && stepInfo.uiName.IndexOf("Building") != -1)
        {
            type = UI_TYPE.Buildings;
        }
        switch (type)
        {
            case UI_TYPE.None:
            case UI_TYPE.Animation:
            {
                break;
            }
            case UI_TYPE.Clickable:
            case UI_TYPE.Unclickable:
            case UI_TYPE.Optional:
            {
                string name = stepInfo.uiName;
                Transform t = parent.FindChild(name);
                // An inactive target counts as not found, so the mask stays at zero.
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    pos = t.position;
                    pos = parent.InverseTransformPoint(pos);
                }
                break;
            }
            case UI_TYPE.EmptySpace:
            {
                float adjustment = UIRoot.list[0].pixelSizeAdjustment;
                // Places the target 250 by 120 units inside the top-right corner of the screen.
                pos.x = Screen.width * 0.5f * adjustment - 250;
                pos.y = Screen.height * 0.5f * adjustment - 120;
                break;
            }
            case UI_TYPE.Buildings:
            {
                GameObject go = GameObject.Find(stepInfo.uiName);
                if (go == null)
                {
                    return pos;
                }

                Camera cam = parent.camera;
                if (cam == null)
                {
                    return pos;
                }

                pos = go.transform.position;
                // Projects the world building through the main camera into screen space, then back
                // through the UI camera into `parent` space.
                pos = Camera.main.WorldToScreenPoint(pos);
                pos = cam.ScreenToWorldPoint(pos);
                pos = parent.InverseTransformPoint(pos);
                break;
            }
            case UI_TYPE.BackButton:
            {
                GameObject go = MainUILogic.instance.backBtn;
                if (go != null)
                {
                    pos = go.transform.position;
                    pos = parent.InverseTransformPoint(pos);
                }
                break;
            }
            case UI_TYPE.GridFirstItem:
            {
                GameObject go = GameObject.Find(stepInfo.uiName);
                if (go == null)
                {
                    return pos;
                }

                // Picks the child with the highest local y, which is the top item of the grid,
                // regardless of child order.
                float maxY = -999999;
                Transform ch = null, selected = null;
                for (int i = 0; i < go.transform.childCount; ++i)
                {
                    ch = go.transform.GetChild(i);
                    if (ch.localPosition.y > maxY)
                    {
                        selected = ch;
                        maxY = ch.localPosition.y;
                    }
                }

                if (selected != null)
                {
                    ch = selected.FindChild("RecvImg");
                    if (ch != null)
                    {
                        pos = ch.position;
                        pos = parent.InverseTransformPoint(pos);
                    }
                }
                break;
            }
        }
        return pos;
    }

    public bool NeedGuide
    {
        get
        {
            return Step >= 0;
        }
    }

    /// <summary>
    /// True while any guide visual exists, counting the cached UI mask only while it is active.
    /// </summary>
    public bool IsGuiding
    {
        get
        {
            return (_goBattleMask != null || _goHilight != null || _goTalk != null ||
                (_goUIMaskCache != null && _goUIMaskCache.activeInHierarchy == true));
        }
    }

    /// <summary>
    /// True only for Battle steps whose stage is at most 2010106, the largest stage in the table.
    /// Save points use the stage of the entry before them.
    /// </summary>
    public bool StageGuide
    {
        get
        {
            if (Step >= 0 && Step < GuideConfig.Length)
            {
                GuideStepInfo step = GuideConfig[Step];
                if (step.type != TASK_TYPE.Battle) return false;
                if (step.uiType == UI_TYPE.SavePoint)
                {
                    return GuideConfig[Step - 1].stage <= 2010106;
                }
                return (step.stage <= 2010106);
            }
            return false;
        }
    }

    /// <summary>
    /// Returns the battle stage of the current step, or 0 when there is no step or it is not a
    /// Battle step.
    /// </summary>
    public int CurrentStage
    {
        get
        {
            if (Step >= 0 && Step < GuideConfig.Length)
            {
                GuideStepInfo step = GuideConfig[Step];
                if (step.type != TASK_TYPE.Battle) return 0;
                if (step.uiType == UI_TYPE.SavePoint)
                {
                    return GuideConfig[Step - 1].stage;
                }
                return step.stage;
            }
            return 0;
        }
    }

    /// <summary>
    /// Steps (indexes into GuideConfig) of the first battle's guide: from the opening step until
    /// the talk that announces the enemy tanks, no enemy is spawned.
    /// </summary>
    public enum EKeyStep
    {
        BEAUTY = 0,
        /// <summary>
        /// With table indexes equal to array positions, index 3 is the 5003 talk step.
        /// </summary>
        BEAUTY_COMPLETE = 3,
    }

    /// <summary>
    /// Index into `GuideConfig` of the current step, or -1 when no guide runs. It is public, so
    /// outside code can set it directly.
    /// </summary>
    public int Step;
    public GuideStepInfo CurrentTask
    {
        get
        {
            // During parent replay, this returns the entry for the task id in the current `_path`
            // slot. For example, with `_path` {5160, 5151, 5150} and `_pathIndex` 2, it shows
            // 5150, then 5151, then 5160.
            if (IsInBackTrace)
            {
                for (int i = 0; i < GuideConfig.Length; ++i)
                {
                    if (GuideConfig[i].taskId == _path[_pathIndex])
                    {
                        return GuideConfig[i];
                    }
                }
            }
            return (Step >= 0 && Step < GuideConfig.Length ? GuideConfig[Step] : _empty);
        }
    }

    /// <summary>
    /// Returns how far `Step` is into the run of entries with the given stage. For example, stage
    /// 2010101 covers indexes 0 to 6, so `Step` 3 gives 3. Save points carry a task id as their
    /// stage and are not counted, and a `Step` outside the run gives -1.
    /// </summary>
    public int QuerySubStepByStage(int stage)
    {
        int begin = -1;
        int end = -1;
        for (int i = 0; i < GuideConfig.Length; ++i)
        {
            if (GuideConfig[i].stage == stage)
            {
                if (begin == -1)
                {
                    begin = GuideConfig[i].index;
                    end = GuideConfig[i].index;
                }
                else
                {
                    end = GuideConfig[i].index;
                }
            }
        }

        if (Step < begin) return -1;
        if (Step > end) return -1;
        return Step - begin;
    }

    public void PauseGame(bool flag)
    {
        Time.timeScale = (flag ? 0 : 1);
    }

    /// <summary>
    /// Ends the guide and clears replay state. A new eight-slot path is allocated, and
    /// `IsInBackTrace` reads it as empty.
    /// </summary>
    public void ResetTask()
    {
        Step = -1;
        _path = new int[8];
        _pathIndex = 0;
    }

    /// <summary>
    /// True when the task system does not pick the 5120 chain.
    /// </summary>
    public bool CanLockAfterGuide()
    {
        CTaskSystem sys = CGameRoot.GetGameSystem<CTaskSystem>();
        int taskId = sys.PickGuideTask(new int[] { 5120 });
        return (taskId <= 0);
    }

	/// <summary>
	/// Sets the label text and widens it to the printed width plus `inset` on both sides. It
	/// returns that width, or just twice the inset when there is no label.
	/// </summary>
	int SetText(Transform panel, string txt, int inset)
    {
        int width = inset * 2;
        Transform child = panel.FindChild("Label");
        if (child != null)
        {
            UILabel label = child.GetComponent<UILabel>();
            if (label != null)
            {
                label.text = txt;

                Vector2 textSize = label.printedSize;
                if (textSize.x > 0)
                {
                    width += (int)textSize.x;
                }

                label.width = width;
            }
        }

        return width;
    }

    /// <summary>
    /// Sends the guide-finished message for `taskId`. It first marks the local task data with
    /// status -1. It returns true only when `SendMsg` returns 0, and false when there is no network
    /// system.
    /// </summary>
    bool ReportTaskFinish(int taskId)
    {
        NetworkSystem net = CGameRoot.GetGameSystem<NetworkSystem>();
        if (net == null)
        {
            return false;
        }

        CSCltPkgBody data = new CSCltPkgBody();
        data.construct(36L);
        data.stGuide.iTaskID = taskId;

        CTaskSystem sysTask = CGameRoot.GetGameSystem<CTaskSystem>();
        if (sysTask != null)
        {
            TaskData task = sysTask.GetTaskDataByID(taskId);
            if (task != null)
            {
                task.iStatus = -1;
            }
        }

        return (net.SendMsg(data, CS_CMD_TYPE.CS_CMD_GUIDE) == 0);
    }

    /// <summary>
    /// Builds the replay path for the current step by following `parentNode` links. For example,
    /// from 5160 it collects 5151 and then 5150. It then shifts the path right and puts the step's
    /// own id at slot 0, leaving `_pathIndex` on the oldest ancestor. It writes from the current
    /// `_pathIndex`, which `ResetTask` sets to zero.
    /// </summary>
    void BackTraceParent()
    {
        int idx = Step;
        // The walk stops at a step with no parent, at index 0, or when the eight slots fill.
        while (idx > 0 && GuideConfig[idx].parentNode != 0)
        {
            _path[_pathIndex] = GuideConfig[idx].parentNode;
            _pathIndex++;
            if (_pathIndex >= _path.Length) break;

            for (int i = 0; i < GuideConfig.Length; ++i)
            {
                if (GuideConfig[i].taskId == GuideConfig[idx].parentNode)
                {
                    idx = i;
                    break;
                }
            }
        }

        if (_pathIndex > 0)
        {
            // Walks back over empty slots so that `_pathIndex` points just past the last parent id
            // written.
            while (_pathIndex >= _path.Length || _path[_pathIndex] == 0)
            {
                _pathIndex--;
                if (_pathIndex == 0) break;
            }
            for (int i = _path.Length - 1; i > 0; --i)
            {
                _path[i] = _path[i - 1];
            }
            _path[0] = GuideConfig[Step].taskId;
            _pathIndex++;
        }
    }

    bool IsInBackTrace
    {
        get
        {
            // True while `_pathIndex` is valid and names a non-zero task id. It is false right
            // after `ResetTask` and once replay has counted below zero.
            return (_pathIndex >= 0 && _path[_pathIndex] > 0);
        }
    }

    /// <summary>
    /// Half the screen height in UI units, cached after the first successful computation. Without a
    /// UI root, it returns the raw pixel half height and does not cache it.
    /// </summary>
    int AdjustScreenHeight()
    {
        if (_adjustedHalfScreenHeight > 0)
        {
            return _adjustedHalfScreenHeight;
        }

        if (UIRoot.list.Count == 0 || UIRoot.list[0] == null)
        {
            return (int)(Screen.height * 0.5f);
        }

        float adjustment = UIRoot.list[0].pixelSizeAdjustment;
        _adjustedHalfScreenHeight = (int)(Screen.height * 0.5f * adjustment);
        return _adjustedHalfScreenHeight;
    }

    /// <summary>
    /// Returns the entry's stored `index` rather than the loop counter, or -1 when the id is not in
    /// the table.
    /// </summary>
    int FindStep(int taskId)
    {
        for (int i = 0; i < GuideConfig.Length; ++i)
        {
            if (GuideConfig[i].taskId == taskId)
            {
                return GuideConfig[i].index;
            }
        }

        return -1;
    }
}
