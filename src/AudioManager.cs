/*
 * Plays all game audio from one Unity component, reached through a static instance: one looping
 * music source plus a pool of six effect sources, all created in Start. Effects are looked up by
 * ClipType in a table that Start fills from inspector clips and volumes. Each effect goes to a
 * pool slot chosen in this order: a slot already playing that clip, a free slot, or the slot
 * picked longest ago. Music changes fade out and then fade in, and clip types listed for "dodging"
 * lower the music to a preset level, hold it there, and raise it again. Update advances fades and
 * the dodge state machine every fifth frame using realtimeSinceStartup, and Start must run before
 * any play call because it builds the pool, the queue and the table.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keys for the clipinfo table and for the inspector's dodgeBKClip list. NONE is ignored by
/// PlayEffectSoundByType, PLAYERSHOOT is served from the playerShootClip array, and PAUSE and
/// FAKE_SHOOT get no table entry in Start.
/// </summary>
public enum ClipType
{
    NONE = 0,
    BACKBUTTON = 1,
    ENTERSTAGE,
    VICTORY,
    LOSE,
    TRANSSCENE,
    RESULTSCORE,
    LOADING,             //场景切换loading条
    ENDLESS_AIRPLANE,    //无尽出生时的飞机音效
    SELFBORN,            //己方出生
    ENEMYTANKDIE,        //敌方坦克死亡
    PLAYERTANKDIE,       //己方坦克死亡
    ENEMYSHOOT,          //敌方射击
    PLAYERSHOOT,         //己方射击
    ENEMYMOVE,           //敌方坦克移动   
    PLAYERMOVE,          //己方坦克移动   
    TANKSTOPMOVE,        //坦克停止移动  
    EATBUFF,             //吃buff
    SKILLSMASH,          //全屏秒杀技能(黑鹰令)
    TANKHIT,             //坦克受击
    HOMEHIT,             //老巢受击
    WALLHIT,             //普通建筑物受击
    FIRMWALLHIT,         //不可摧毁建筑物的受击
    HALFBREAKWALLHIT,    //半破坏建筑物(5炮后)的受击
    WALLDESTROY,         //建筑物摧毁（可破坏墙、不可破坏墙）
    TREEDESTROY,         //树木摧毁
    OILBARRELEXPLODE,    //油桶/油罐车爆炸
    GEMPICK,             //钻石飞行（战场++）
    TRUCKIN,             //油罐车入场
    AIRFORCEFLY,         //飞机出动
    AIRFORCEEXPLODE,     //飞机爆炸
    PICKUPGOLDBRICK,     //拾取金砖
    OPENEXTRUDEDOOR,     //开挤压门
    CLOSEEXTRUDEDOOR,    //关挤压门

    AUTOGUNSHOOT,        //boss：机关枪扫射
    MISSILE_SHOOT,       //boss：三管炮发炮
    MISSILE_EXPLODE,     //boss：三管炮击中爆炸
    MISSILE_TRACKING,    //boss：追踪弹追踪中
    
    TALKERSWITCH,       // 对话切换音效

    FAKE_SHOOT,         // 假的射击音效(防止可以通过不断攻击在关卡开始时刷射击音效)

    /// <summary>
    /// Numbering restarts at 100, so the members after it count up from 101. Unity serializes enum
    /// fields by their integer value, so renumbering would change which types existing dodgeBKClip
    /// entries point to.
    /// </summary>
    LEVELUP = 100,       //升级：指挥官、坦克、奇兵
    GETCOIN,             //获得金币：卖出道具、点金手
    GETDIAMOND,          //充值，获得宝石
    UPGRADESUC,          //进阶、升星、合成成功音效
    TANKUNLOCK,          //坦克、奇兵解锁

    BOXLOOT,             //宝箱掉落
    BOXLOOT_SCROLL,      //宝箱掉落：奖励滚动
    COUNTDOWN,           //倒计时：复活、暂停
    XPSCROLL,            //经验条滚动
    AWARDLOOT,           //大奖掉落
    DYINGHEARTBEAT,      //濒死心跳

    MAINBTNCLICK,        //主界面按钮点击
    SECONDBTNCLICK,      //次级界面按钮点击
    SIDEBTNCLICK,        //侧边栏按钮点击
    ERROR,               //错误音效
    NORMALBTNCLICK,      //普通按钮点击，BOB2.0更新
    PAUSE,               //暂停
}

/// <summary>
/// BK Music State for dodging etc
/// </summary>
public enum BKMusicState
{
    /// <summary>
    /// Dodge cycle: NORMAL, then DODGEBEGIN while the music is lowered, DODGING while it is held
    /// low, DODGEEND while it is raised, and back to NORMAL.
    /// </summary>
    BKState_NORMAL = 0,
    BKState_DODGEBEGIN,
    BKState_DODGING,
    BKState_DODGEEND,
}

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Indexes into backgroundClip named by their callers: AUTO is the menus' track, the main
    /// city's (1), which a return from a stage plays.
    /// </summary>
    public enum BGM_TYPE
    {
        AUTO = 1,
    }

    /// <summary>
    /// Sets the size of both soundEffectAudio and loopInstanceID, which share slot indices.
    /// </summary>
    private const int soundEffectAudioNum = 6;               // 音效最大播放数目
    /// <summary>
    /// Counts slots that hold the clip, whether or not they are still playing. Once three are
    /// found, GetFreeAudioSourceIndex reuses one of them instead of taking another slot.
    /// </summary>
    private const int maxAudioPerClip = 3;                   // 同一音效最大播放数目

    /// <summary>
    /// Pairs a clip with its base volume. PlayEffectSound multiplies that volume by
    /// fSoundVolumeRatio at play time.
    /// </summary>
    public struct ClipInfo
    {
        public AudioClip clip;
        public float volume;

        public ClipInfo(AudioClip c, float v)
        {
            clip = c;
            volume = v;
        }
    };

    /// <summary>
    /// 所有ClipType
    /// </summary>
    private Dictionary<ClipType, ClipInfo> clipinfo = new Dictionary<ClipType, ClipInfo>();

    /// <summary>
    /// Assigned in Awake, so if several instances exist, the last one to wake is the one callers
    /// reach.
    /// </summary>
    public static AudioManager instance;

    // debug
    public bool bShowDebugInfo = false;

    /// <summary>
    /// Read from Configuration in Start. This ratio scales bgMusicVolLimit and dodgeVolume.
    /// </summary>
    private float fMusicVolumeRatio = 1f;        // 音乐调节参数
    /// <summary>
    /// Applied to each effect when it starts. Sources that are already playing keep their volume.
    /// </summary>
    private float fSoundVolumeRatio = 1f;        // 音效调节参数

    // para for music manager
    public float presetBGMusicVolume = 1f;      // 背景音乐公共参数
    /// <summary>
    /// Full music volume, equal to presetBGMusicVolume times the music ratio. Fades and dodges
    /// interpolate toward or away from this value.
    /// </summary>
    private float bgMusicVolLimit = 1f;         // 背景音乐最终参数
    public AudioClip[] backgroundClip;          // 存储背景音乐
    /// <summary>
    /// Working music volume that each fade and dodge step computes and writes to backgroundAudio.
    /// </summary>
    private float curbgMusicVolume;
    /// <summary>
    /// Last requested music index, used to ignore a repeat request for a track that is already
    /// playing. It is -1 until the first request.
    /// </summary>
    private int curbgMusicIdx = -1;

    // fade in and out
    private bool bFadingOut = false;
    private bool bFadingIn = false;
    /// <summary>
    /// Track to start when the fade-out finishes. -1 means no track is pending.
    /// </summary>
    private int newbgMusicIdx = -1;
    public float FadeInTime = 1.0f;             // 背景音乐淡入持续时间
    public float FadeOutTime = 1.0f;            // 背景音乐淡出持续时间
    /// <summary>
    /// Fade progress from 0 to 1, advanced by UpdateLerpTime.
    /// </summary>
    private float fFadeLerpTime = 0f;
    /// <summary>
    /// Realtime of the previous fade step, so each step adds only the time elapsed since then.
    /// </summary>
    private float fFadeTimeFlag = 0f;           // 淡入淡出滑动下计时起点


    // bk music dodge control
    public ClipType[] dodgeBKClip;              // 会导致背景音乐变小声的音效过滤器
    /// <summary>
    /// Parallel to dodgeBKClip by index. x is the seconds spent lowering, y the extra seconds held
    /// after x, and z the seconds spent restoring. For example, x=0.3, y=1.2, z=0.5: the music
    /// falls over 0.3s, the hold ends 1.5s after the trigger, then the music rises over 0.5s.
    /// </summary>
    public Vector3[] dodgeParams;               // 每一个需要dodge的音乐对应的参数：begin、end、smooth
    public float presetDodgeVolume = .5f;       // 背景音乐变小声后的准确音量值
    /// <summary>
    /// Held-low music level, equal to presetDodgeVolume times the music ratio.
    /// </summary>
    private float dodgeVolume = .5f;
    private BKMusicState curBKMusicState = BKMusicState.BKState_NORMAL;
    /// <summary>
    /// Type that started the current dodge. While it is PAUSE, the hold never ends on its own and
    /// waits for ResumeFromDodge.
    /// </summary>
    private ClipType curDodgeClip = ClipType.NONE;
    /// <summary>
    /// Index into dodgeParams for the current dodge. Begin and end steps re-check its range before
    /// using it.
    /// </summary>
    private int iCurDodgeClipIdx;
    private float fDodgeLerpTime = 0f;
    /// <summary>
    /// Absolute realtime at which the hold ends. Each new non-PAUSE trigger recomputes it, even
    /// when a dodge is already running.
    /// </summary>
    private float fDodgeEndTime = 0f;
    private float fDodgeTimeFlag = 0f;


    // UI相关
    [Tooltip("返回按钮音效")]
    public AudioClip backBtnClip;       // 返回按钮音效
    /// <summary>
    /// Each clip/volume pair in this section is copied into clipinfo once in Start, so inspector
    /// edits made later do not reach the table.
    /// </summary>
    public float backBtnVolume = 1;
    [Tooltip("进入关卡按钮音效")]
    public AudioClip enterStageClip;    // 进入关卡按钮音效
    public float enterStageVolume = 1;
    [Tooltip("胜利音效")]
    public AudioClip victoryClip;    // 胜利音效
    public float victoryVolume = 1;
    [Tooltip("失败音效")]
    public AudioClip loseClip;    // 失败音效
    public float loseVolume = 1;
    [Tooltip("转场音效")]
    public AudioClip transSceneClip;    // 转场音效
    public float transSceneVolume = 1;
    [Tooltip("结算积分音效")]
    public AudioClip resultScoreClip;    // 结算积分音效
    public float resultScoreVolume = 1;
    [Tooltip("场景切换loading条")]
    public AudioClip loadingClip;    // 场景切换loading条
    public float loadingVolume = 1;
    [Tooltip("无尽出生时的飞机音效")]
    public AudioClip EndlessAirplaneClip;    // 无尽出生时的飞机音效
    public float EndlessAirplaneVolume = 1;

    // 坦克相关
    [Tooltip("己方出生音效")]
    public AudioClip selfBornClip;        // 己方出生
    public float selfBornVolume = 1;
    [Tooltip("敌方坦克死亡音效")]
    public AudioClip enemyTankDieClip;    // 敌方坦克死亡
    public float enemyTankDieVolume = 1;
    [Tooltip("己方坦克死亡音效")]
    public AudioClip playerTankDieClip;   // 己方坦克死亡
    public float playerTankDieVolume = 1;
    [Tooltip("敌方射击音效")]
    public AudioClip enemyShootClip;      // 敌方射击
    public float enemyShootVolume = 1;
    /// <summary>
    /// PLAYERSHOOT picks one entry at random and plays it without looping. The array must be
    /// non-empty, because Random.Range(0,0) returns 0 and indexing slot 0 would then fail.
    /// </summary>
    public AudioClip[] playerShootClip;    // 己方射击
    public float playerShootVolume = 1f;
    [Tooltip("敌方坦克移动音效")]
    public AudioClip enemyMoveClip;       // 敌方坦克移动
    public float enemyMoveVolume = 1;
    [Tooltip("己方坦克移动音效")]
    public AudioClip playerMoveClip;      // 己方坦克移动
    public float playerMoveVolume = 1;
    [Tooltip("坦克停止移动音效")]
    public AudioClip tankStopMoveClip;      // 坦克停止移动
    public float tankStopMoveVolume = 1;
    [Tooltip("吃buff音效")]
    public AudioClip eatBuffClip;         // 吃buff
    public float eatBuffVolume = 1;
    [Tooltip("全屏秒杀技能(黑鹰令)")]
    public AudioClip skillSmashClip;      // 全屏秒杀技能(黑鹰令)
    public float skillSmashVolume = 1;
    [Tooltip("坦克受击音效")]
    public AudioClip tankHitClip;         // 坦克受击
    public float tankHitVolume = 1;

    // 建筑物相关
    [Tooltip("老巢受击音效")]
    public AudioClip homeHitClip;         // 老巢受击
    public float homeHitVolume = 1;
    [Tooltip("普通建筑物受击音效")]
    public AudioClip wallHitClip;         // 普通建筑物受击
    public float wallHitVolume = 1;
    [Tooltip("不可摧毁建筑物的受击音效")]
    public AudioClip firmWallHitClip;     // 不可摧毁建筑物的受击
    public float firmWallHitVolume = 1;
    [Tooltip("半破坏建筑物(5炮后)的受击音效")]
    public AudioClip halfBreakWallHitClip;// 半破坏建筑物(5炮后)的受击
    public float halfBreakWallHitVolume = 1;
    [Tooltip("建筑物摧毁音效")]
    public AudioClip wallDestroyClip;     // 所有建筑物摧毁
    public float wallDestroyVolume = 1;
    [Tooltip("树木摧毁音效")]
    public AudioClip treeDestroyClip;     // 树木摧毁
    public float treeDestroyVolume = 1;
    [Tooltip("油桶/油罐车爆炸音效")]
    public AudioClip oilbarrelExplodeClip;// 油桶/油罐车爆炸
    public float oilbarrelExplodeVolume = 1;

    [Tooltip("钻石飞行音效")]
    public AudioClip gemPickClip;         // 钻石飞行
    public float gemPickVolume = 1;
    [Tooltip("油罐车入场音效")]
    public AudioClip truckInClip;         // 油罐车入场
    public float truckInVolume = 1;
    [Tooltip("飞机出动音效")]
    public AudioClip airforceFlyClip;     // 飞机出动
    public float airforceFlyVolume = 1;
    [Tooltip("飞机爆炸音效")]
    public AudioClip airforceExplodeClip; // 飞机爆炸
    public float airforceExplodeVolume = 1;

    [Tooltip("拾取金砖音效")]
    public AudioClip pickupGoldbrickClip; // 拾取金砖
    public float pickupGoldbrickVolume = 1;
    [Tooltip("开挤压门音效")]
    public AudioClip openExtrudeDoorClip; // 开挤压门
    public float openExtrudeDoorVolume = 1;
    [Tooltip("关挤压门音效")]
    public AudioClip closeExtrudeDoorClip;// 关挤压门
    public float closeExtrudeDoorVolume = 1;
    [Tooltip("机关枪扫射")]
    public AudioClip autoGunShootClip;       // boss：机关枪扫射
    public float autoGunShootVolume = 1;
    [Tooltip("三管炮发炮")]
    public AudioClip missileShootClip;       // boss：三管炮发炮
    public float missileShootVolume = 1;
    [Tooltip("三管炮击中爆炸")]
    public AudioClip missileExplodeClip;     // boss：三管炮击中爆炸
    public float missileExplodeVolume = 1;
    [Tooltip("追踪弹追踪中")]
    public AudioClip missileTrackingClip;     // boss：追踪弹追踪中
    public float missileTrackingVolume = 1;

    // talker audio
    [Tooltip("对话切换音效")]
    public AudioClip talkerSwitchClip;        //对话切换
    public float talkerSwitchVolume = 1;

    // new version
    [Tooltip("升级音效：指挥官、坦克、奇兵")]
    public AudioClip levelUpClip;        //升级音效：指挥官、坦克、奇兵
    public float levelUpVolume = 1;
    [Tooltip("获得金币音效: 卖出道具、点金手")]
    public AudioClip getCoinClip;        //获得金币音效: 卖出道具、点金手
    public float getCoinVolume = 1;
    [Tooltip("充值获得钻石音效")]
    public AudioClip getDiamondClip;     //充值获得钻石音效
    public float getDiamondVolume = 1f;
    [Tooltip("进阶、升星、合成成功音效")]
    public AudioClip upgradeSucClip;     //进阶、升星、合成成功音效
    public float upgradeSucVolume = 1;
    [Tooltip("坦克、奇兵解锁音效")]
    public AudioClip tankUnlockClip;     //坦克、奇兵解锁音效
    public float tankUnlockVolume = 1;
    [Tooltip("宝箱掉落音效")]
    public AudioClip boxLootClip;        //宝箱掉落音效
    public float boxLootVolume = 1;
    [Tooltip("宝箱掉落滚动音效")]
    public AudioClip boxLootScrollClip;  //宝箱掉落滚动音效
    public float boxLootScrollVolume = 1;
    [Tooltip("倒计时(复活、暂停)音效")]
    public AudioClip countDownClip;      //倒计时(复活、暂停)音效
    public float countDowVolume = 1;
    [Tooltip("经验条滚动音效")]
    public AudioClip xpScrollClip;       //经验条滚动音效
    public float xpScrollVolume = 1;
    [Tooltip("奖励掉落音效")]
    public AudioClip awardLootClip;      //奖励掉落音效
    public float awardLootVolume = 1;
    [Tooltip("濒死心跳音效")]
    public AudioClip heartBeatClip;      //濒死心跳音效
    public float heartBeatVolume = 1;
    [Tooltip("主界面按钮点击音效")]
    public AudioClip mainBtnClickClip;      //主界面按钮点击音效
    public float mainBtnClickVolume = 1;
    [Tooltip("次级界面按钮点击音效")]
    public AudioClip secondBtnClickClip;      //次级界面按钮点击音效
    public float secondBtnClickVolume = 1;
    [Tooltip("侧边按钮点击音效")]
    public AudioClip sideBtnClickClip;      //侧边按钮点击音效
    public float sideBtnClickVolume = 1;
    [Tooltip("出错音效")]
    public AudioClip errorClip;             //出错音效
    public float errorVolume = 1;
    [Tooltip("普通按钮点击音效")]
    public AudioClip normalBtnClip;         //普通按钮点击，BOB2.0更新
    public float normalBtnVolume = 1;

    // AudioSource for play backgroundAudio and effects
    private AudioSource backgroundAudio;    // 音乐播放专用

    // 音效
    private AudioSource[] soundEffectAudio; // 音效专用
    /// <summary>
    /// Owner id of the looping sound in each slot, and 0 for non-looping sounds.
    /// StopEffectSoundByType stops a slot only when the caller passes the matching id.
    /// </summary>
    private int[] loopInstanceID; // 循环音效播放的实例ID
    /// <summary>
    /// Slot indices ordered by when they were last picked, least recent first. A slot is added only
    /// when it is picked, and each index appears at most once.
    /// </summary>
    List<int> audioIdxQueue;     // queue for find free audio source

    // battle bk music idx
    int m_iBattleBKMusicIdx = 0;

    /// <summary>
    /// Setting the instance in Awake lets other components use it from their own Start. Playing
    /// sounds still needs this Start to have run.
    /// </summary>
    public void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Order matters here: volumes are computed before the sources are created, and the sources
    /// must exist before SetBackgroundMusic(0). That call begins a fade-out on a silent source, so
    /// the first track starts only once that fade-out completes, at volume 0, and then fades in. If
    /// backgroundClip is empty, no music starts.
    /// </summary>
    public void Start()
    {
        // read config
        fMusicVolumeRatio = Configuration.GetFloat("MusicVolume", 1);
        fSoundVolumeRatio = Configuration.GetFloat("SoundVolume", 1);
        // create audioSource for events
        bgMusicVolLimit = presetBGMusicVolume * fMusicVolumeRatio;
        dodgeVolume = presetDodgeVolume * fMusicVolumeRatio;
        curbgMusicVolume = bgMusicVolLimit;
        // Music source, separate from the effect pool, so effects never replace the music clip.
        backgroundAudio = gameObject.AddComponent<AudioSource>();
        soundEffectAudio = new AudioSource[soundEffectAudioNum];
        loopInstanceID = new int[soundEffectAudioNum];

        for (int i = 0; i < soundEffectAudioNum; i++)
        {
            soundEffectAudio[i] = gameObject.AddComponent<AudioSource>();
            loopInstanceID[i] = 0;
        }
        // The queue starts empty and gains an index each time UpdateAudioIdxQueue picks a slot.
        audioIdxQueue = new List<int>();

        // set default background music
        SetBackgroundMusic(0);

        // 填充clipinfo
        clipinfo.Add(ClipType.BACKBUTTON, new ClipInfo(backBtnClip, backBtnVolume));
        // Dictionary.Add throws on a duplicate key, so the table can be filled only once.
        // PLAYERSHOOT, PAUSE, FAKE_SHOOT and NONE get no entry, and null clips are stored as they
        // are, which makes PlayEffectSound return silently for them.
        clipinfo.Add(ClipType.ENTERSTAGE, new ClipInfo(enterStageClip, enterStageVolume));
        clipinfo.Add(ClipType.VICTORY, new ClipInfo(victoryClip, victoryVolume));
        clipinfo.Add(ClipType.LOSE, new ClipInfo(loseClip, loseVolume));
        clipinfo.Add(ClipType.TRANSSCENE, new ClipInfo(transSceneClip, transSceneVolume));
        clipinfo.Add(ClipType.RESULTSCORE, new ClipInfo(resultScoreClip, resultScoreVolume));
        clipinfo.Add(ClipType.LOADING, new ClipInfo(loadingClip, loadingVolume));
        clipinfo.Add(ClipType.ENDLESS_AIRPLANE, new ClipInfo(EndlessAirplaneClip, EndlessAirplaneVolume));
        clipinfo.Add(ClipType.SELFBORN, new ClipInfo(selfBornClip, selfBornVolume));
        clipinfo.Add(ClipType.ENEMYTANKDIE, new ClipInfo(enemyTankDieClip, enemyTankDieVolume));
        clipinfo.Add(ClipType.PLAYERTANKDIE, new ClipInfo(playerTankDieClip, playerTankDieVolume));
        clipinfo.Add(ClipType.ENEMYSHOOT, new ClipInfo(enemyShootClip, enemyShootVolume));
        clipinfo.Add(ClipType.ENEMYMOVE, new ClipInfo(enemyMoveClip, enemyMoveVolume));
        clipinfo.Add(ClipType.PLAYERMOVE, new ClipInfo(playerMoveClip, playerMoveVolume));
        clipinfo.Add(ClipType.TANKSTOPMOVE, new ClipInfo(tankStopMoveClip, tankStopMoveVolume));
        clipinfo.Add(ClipType.EATBUFF, new ClipInfo(eatBuffClip, eatBuffVolume));
        clipinfo.Add(ClipType.SKILLSMASH, new ClipInfo(skillSmashClip, skillSmashVolume));
        clipinfo.Add(ClipType.TANKHIT, new ClipInfo(tankHitClip, tankHitVolume));
        clipinfo.Add(ClipType.HOMEHIT, new ClipInfo(homeHitClip, homeHitVolume));
        clipinfo.Add(ClipType.WALLHIT, new ClipInfo(wallHitClip, wallHitVolume));
        clipinfo.Add(ClipType.FIRMWALLHIT, new ClipInfo(firmWallHitClip, firmWallHitVolume));
        clipinfo.Add(ClipType.HALFBREAKWALLHIT, new ClipInfo(halfBreakWallHitClip, halfBreakWallHitVolume));
        clipinfo.Add(ClipType.WALLDESTROY, new ClipInfo(wallDestroyClip, wallDestroyVolume));
        clipinfo.Add(ClipType.TREEDESTROY, new ClipInfo(treeDestroyClip, treeDestroyVolume));
        clipinfo.Add(ClipType.OILBARRELEXPLODE, new ClipInfo(oilbarrelExplodeClip, oilbarrelExplodeVolume));
        clipinfo.Add(ClipType.GEMPICK, new ClipInfo(gemPickClip, gemPickVolume));
        clipinfo.Add(ClipType.TRUCKIN, new ClipInfo(truckInClip, truckInVolume));
        clipinfo.Add(ClipType.AIRFORCEFLY, new ClipInfo(airforceFlyClip, airforceFlyVolume));
        clipinfo.Add(ClipType.AIRFORCEEXPLODE, new ClipInfo(airforceExplodeClip, airforceExplodeVolume));
        clipinfo.Add(ClipType.PICKUPGOLDBRICK, new ClipInfo(pickupGoldbrickClip, pickupGoldbrickVolume));
        clipinfo.Add(ClipType.OPENEXTRUDEDOOR, new ClipInfo(openExtrudeDoorClip, openExtrudeDoorVolume));
        clipinfo.Add(ClipType.CLOSEEXTRUDEDOOR, new ClipInfo(closeExtrudeDoorClip, closeExtrudeDoorVolume));
        clipinfo.Add(ClipType.AUTOGUNSHOOT, new ClipInfo(autoGunShootClip, autoGunShootVolume));
        clipinfo.Add(ClipType.MISSILE_SHOOT, new ClipInfo(missileShootClip, missileShootVolume));
        clipinfo.Add(ClipType.MISSILE_EXPLODE, new ClipInfo(missileExplodeClip, missileExplodeVolume));
        clipinfo.Add(ClipType.MISSILE_TRACKING, new ClipInfo(missileTrackingClip, missileTrackingVolume));
        clipinfo.Add(ClipType.TALKERSWITCH, new ClipInfo(talkerSwitchClip, talkerSwitchVolume));
        clipinfo.Add(ClipType.LEVELUP, new ClipInfo(levelUpClip, levelUpVolume));
        clipinfo.Add(ClipType.GETCOIN, new ClipInfo(getCoinClip, getCoinVolume));
        clipinfo.Add(ClipType.GETDIAMOND, new ClipInfo(getDiamondClip, getDiamondVolume));
        clipinfo.Add(ClipType.UPGRADESUC, new ClipInfo(upgradeSucClip, upgradeSucVolume));
        clipinfo.Add(ClipType.TANKUNLOCK, new ClipInfo(tankUnlockClip, tankUnlockVolume));
        clipinfo.Add(ClipType.BOXLOOT, new ClipInfo(boxLootClip, boxLootVolume));
        clipinfo.Add(ClipType.BOXLOOT_SCROLL, new ClipInfo(boxLootScrollClip, boxLootScrollVolume));
        clipinfo.Add(ClipType.COUNTDOWN, new ClipInfo(countDownClip, countDowVolume));
        clipinfo.Add(ClipType.XPSCROLL, new ClipInfo(xpScrollClip, xpScrollVolume));
        clipinfo.Add(ClipType.AWARDLOOT, new ClipInfo(awardLootClip, awardLootVolume));
        clipinfo.Add(ClipType.DYINGHEARTBEAT, new ClipInfo(heartBeatClip, heartBeatVolume));
        clipinfo.Add(ClipType.MAINBTNCLICK, new ClipInfo(mainBtnClickClip, mainBtnClickVolume));
        clipinfo.Add(ClipType.SECONDBTNCLICK, new ClipInfo(secondBtnClickClip, secondBtnClickVolume));
        clipinfo.Add(ClipType.SIDEBTNCLICK, new ClipInfo(sideBtnClickClip, sideBtnClickVolume));
        clipinfo.Add(ClipType.ERROR, new ClipInfo(errorClip, errorVolume));
        clipinfo.Add(ClipType.NORMALBTNCLICK, new ClipInfo(normalBtnClip, normalBtnVolume));
    }

    /// <summary>
    /// Write-only. It sets the music straight to the new full level, replacing any faded or dodged
    /// level until the next Update step recomputes it.
    /// </summary>
    public float MusicVolumeRatio
    {
        set
        {
            fMusicVolumeRatio = value;
            bgMusicVolLimit = presetBGMusicVolume * fMusicVolumeRatio;
            dodgeVolume = presetDodgeVolume * fMusicVolumeRatio;
            curbgMusicVolume = bgMusicVolLimit;
            if (backgroundAudio != null)
            {
                backgroundAudio.volume = curbgMusicVolume;
            }
        }
    }

    public float SoundVolumeRatio
    {
        // Affects only effects started after this point.
        set { fSoundVolumeRatio = value; }
    }

    /// <summary>
    /// Out-of-range indices are ignored, and so is the current index while it is playing. A call
    /// during a fade restarts the fade-out, whose lerp begins from full volume, and replaces the
    /// pending track. curbgMusicIdx changes at once, although the clip itself changes only after
    /// the fade-out.
    /// </summary>
    public void SetBackgroundMusic(int index)
    {
        if (index < 0 || index >= backgroundClip.Length || (curbgMusicIdx == index && backgroundAudio.isPlaying))
        {
            return;
        }
        curbgMusicIdx = index;
        newbgMusicIdx = index;
        BeginFade();
    }

    public void PlayBackgroundMusic(bool play)
    {
        if (backgroundAudio == null)
        {
            return;
        }
        if (play)
        {
            backgroundAudio.Play();
        }
        else
        {
            backgroundAudio.Stop();
        }
    }

    // Battle bk music
    public void SetBattleBKMusic(int idx)
    {
        if (idx < 0 || idx >= backgroundClip.Length)
        {
            return;
        }
        // Remembered so that SwitchToStageBKMusic can return to this track later.
        m_iBattleBKMusicIdx = idx;
        SwitchToStageBKMusic();
    }

    public void SwitchToStageBKMusic()
    {
        SetBackgroundMusic(m_iBattleBKMusicIdx);
    }

    /// <summary>
    /// Chooses a pool slot in three passes, moving the chosen slot to the tail of audioIdxQueue.
    /// For example, if slots 1, 3 and 4 hold the clip, the third match (slot 4) ends the scan and
    /// one of 1, 3 or 4 is returned at random.
    /// </summary>
    private int GetFreeAudioSourceIndex(AudioClip clip)
    {
        int iRet = 0;

        // find first the clip being playing, and try to stop its playing. not so strict
        List<int> existClip = new List<int>();
        for (int i = 0; i < soundEffectAudioNum; i++)
        {
            if (soundEffectAudio[i].clip == clip)
            {
                existClip.Add(i);
                if (existClip.Count >= maxAudioPerClip)
                {
                    // Integer Random.Range excludes its upper bound, so this picks one of the
                    // three matches found so far.
                    iRet = existClip[Random.Range(0, maxAudioPerClip)];
                    UpdateAudioIdxQueue(iRet);
                    return iRet;
                }
            }
        }

        // then, find free audiosource
        for (int i = 0; i < soundEffectAudioNum; i++)
        {
            if (!soundEffectAudio[i].isPlaying)
            {
                UpdateAudioIdxQueue(i);
                return i;
            }
        }

        // all reference, query first one in the queue
        if (audioIdxQueue.Count == 0)
        {
            // WTF?! Lack of audio source...
            Debug.LogError("这时候的count怎么可能是0？！赶紧找alex看看咋回事");
            // If no slot has been recorded in the queue yet, the method logs an error and falls
            // back to slot 0.
            UpdateAudioIdxQueue(0);
            return 0;
        }
        // The queue head is the slot picked longest ago, so the oldest sound is the one cut off.
        iRet = audioIdxQueue[0];
        UpdateAudioIdxQueue(iRet);

        return iRet;
    }

    /// <summary>
    /// Remove does nothing when the index is absent, so an index is added the first time and moved
    /// to the tail after that.
    /// </summary>
    private void UpdateAudioIdxQueue(int iIdx)
    {
        audioIdxQueue.Remove(iIdx);
        audioIdxQueue.Add(iIdx);
    }

    /// <summary>
    /// Returns the first slot that holds this clip and is still playing, or -1. PlayEffectSound
    /// uses it to reuse a sound instead of starting a second copy.
    /// </summary>
    private int GetClipSourceIdx(AudioClip clip)
    {
        for (int i = 0; i < soundEffectAudioNum; i++)
        {
            if (soundEffectAudio[i].clip == clip && soundEffectAudio[i].isPlaying)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Unlike the clip overload, this one returns the first slot that holds the type's clip even if
    /// it has finished playing. Types not in the table, such as PLAYERSHOOT, give -1.
    /// </summary>
    private int GetClipSourceIdx(ClipType type)
    {
        if (!clipinfo.ContainsKey(type))
        {
            return -1;
        }
        
        for (int i = 0; i < soundEffectAudioNum; i++)
        {
            if (soundEffectAudio[i].clip == clipinfo[type].clip)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Checks only the first slot that holds the clip, as found by GetClipSourceIdx(type).
    /// </summary>
    private bool IsInPlaying(ClipType type)
    {
        int iSourceIdx = GetClipSourceIdx(type);
        if (iSourceIdx == -1)
        {
            return false;
        }

        return soundEffectAudio[iSourceIdx].isPlaying;
    }

    /// <summary>
    /// Because a clip that is already playing is reused, at most one slot plays a given clip at a
    /// time through this method. Extra slots with the same clip appear only after earlier ones have
    /// stopped.
    /// </summary>
    private void PlayEffectSound(int iSourceIdx, AudioClip clip, float volume, bool bLoop = false, int iInstID = 0)
    {
        if (clip == null)
        {
            return;
        }

        // if this clip is already playing, try to reuse it
        int iClipSourceIdx = GetClipSourceIdx(clip);
        // For a loop, only the owner id changes: the sound keeps playing with its old volume and
        // loop flag. For a one-shot, the sound restarts from the beginning in the same slot at its
        // old volume.
        if (iClipSourceIdx != -1)
        {
            if (bLoop)
            {
                loopInstanceID[iClipSourceIdx] = iInstID;
            }
            else
            {
                soundEffectAudio[iClipSourceIdx].Stop();
                soundEffectAudio[iClipSourceIdx].Play();
            }

            return;
        }

        // out of range of soundEffect, dont use it, select a free one
        if (iSourceIdx < 0 || iSourceIdx >= soundEffectAudio.Length)
        {
            iSourceIdx = GetFreeAudioSourceIndex(clip);
        }

        // play the effect
        soundEffectAudio[iSourceIdx].clip = clip;     // 装载音效音频
        soundEffectAudio[iSourceIdx].volume = volume * fSoundVolumeRatio;
        soundEffectAudio[iSourceIdx].Play();          // 播放音效

        // loop?
        soundEffectAudio[iSourceIdx].loop = bLoop;
        // One-shot slots store 0, which matches the default id in StopEffectSoundByType.
        loopInstanceID[iSourceIdx] = bLoop ? iInstID : 0;
    }

    /// <summary>
    /// 以AudioClip播放
    /// 不推荐使用，全部通过ClipType来播放
    /// </summary>
    public void PlayEffectSound(AudioClip clip, float volume = 1, bool bLoop = false, int iInstID = 0)
    {
        // 获得可用的AudioSource
        int iIdx = GetFreeAudioSourceIndex(clip);
        
        // 播放
        PlayEffectSound(iIdx, clip, volume, bLoop, iInstID);
    }

    /// <summary>
    /// 停止播放指定clips的声音
    /// </summary>
    public void StopEffectSoundByType(ClipType type, int iInstID = 0)
    {
        // Example: a looping ENEMYMOVE started with id 7 stops only when called with id 7, while a
        // call with 0 leaves it playing. Clearing the clip also makes later lookups by type miss
        // this slot.
        int iIdx = GetClipSourceIdx(type);

        if (iIdx == -1)
        {
            return;
        }

        if (loopInstanceID[iIdx] == iInstID)
        {
            soundEffectAudio[iIdx].Stop();
            soundEffectAudio[iIdx].clip = null;
            soundEffectAudio[iIdx].loop = false;
        }
    }

    /// <summary>
    /// 以ClipType播放
    /// 注意！！！！！！！
    /// 一旦添加特殊clip（如飞机爆炸音效），请自行对clip进行处理，不要使用PlayEffectSoundByType方法
    /// </summary>
    public void PlayEffectSoundByType(ClipType type, bool bLoop = false, int iInstID = 0)
    {
        // The dodge check runs before the table lookup, so any type listed in dodgeBKClip lowers
        // the music even when it has no table entry to play.
        if (type == ClipType.NONE)
        {
            return;
        }

        SetBKMusicDodge(type);

        // 需要为播放子弹音效随机分配不同的音频流
        if (type == ClipType.PLAYERSHOOT)
        {
            // The shot sound ignores bLoop and iInstID and always plays once at playerShootVolume.
            int iIdx = Random.Range(0, playerShootClip.Length);
            PlayEffectSound(playerShootClip[iIdx], playerShootVolume);
        }
        else
        {
            // 检查clip是否存在
            if (!clipinfo.ContainsKey(type))
            {
                Debug.LogError("invalid clip type[" + type + "] to play");
                return;
            }

            PlayEffectSound(clipinfo[type].clip, clipinfo[type].volume, bLoop, iInstID);
        }
    }

    /// <summary>
    /// 调用用于替换clip、播放新clip
    /// 使用场景: 飞机从来到离去的过程中存在多次音效播放
    /// </summary>
    public void ReplaceEffectSoundByType(ClipType oldType, ClipType newType, float volume = 1)
    {
        // Both types must be in the table, otherwise the method logs an error and returns before
        // stopping anything.
        if (!clipinfo.ContainsKey(oldType) || !clipinfo.ContainsKey(newType))
        {
            Debug.LogError("invalid clip type["+oldType+"， "+newType+"] to play");
            return;
        }

        // The old slot is stopped but keeps its clip, and the new clip is loaded into that same
        // slot. If the new clip is already playing elsewhere, that copy is restarted instead and
        // the old slot stays silent.
        int iSourceClipIdx = GetClipSourceIdx(oldType);
        if (iSourceClipIdx != -1)
        {
            soundEffectAudio[iSourceClipIdx].Stop();
        }

        PlayEffectSound(iSourceClipIdx, clipinfo[newType].clip, clipinfo[newType].volume);
    }

    /// <summary>
    /// Steps run every fifth frame, but their durations come from elapsed real time, so skipping
    /// frames only makes the steps coarser. FadeOut runs before FadeIn so that a finished fade-out
    /// can start the fade-in in the same tick.
    /// </summary>
    void Update()
    {
        // 减小update的调用频率，这样音乐音效播放影响较小
        if (Time.frameCount % 5 != 0)
        {
            return;
        }

        FadeOut();
        FadeIn();
        BKMusicBeginDodge();
        BKMusicDodging();
        BKMusicEndDodge();

    }

    /// <summary>
    /// 开始进行新的一段背景短乐的淡出
    /// </summary>
    private void BeginFade()
    {
        // Resetting the timestamp here makes the first fade step count time from now rather than
        // from an older stamp.
        bFadingOut = true;
        bFadingIn = false;
        fFadeLerpTime = 0f;
        fFadeTimeFlag = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 更新线性插值参数，计算前请确保查过一帧时间
    /// </summary>
    private void UpdateLerpTime(ref float fLerpTime, ref float fTimeFlag, float fTimeLength)
    {
        // Adds the elapsed time divided by the length, then clamps the result to 0..1. For
        // example, with a 1s length and 0.25s since the last stamp, progress rises by 0.25. A zero
        // length jumps straight to 1.
        if (fTimeLength == 0f)
        {
            fLerpTime = 1f;
            return;
        }

        fLerpTime += (Time.realtimeSinceStartup - fTimeFlag) / fTimeLength;
        fTimeFlag = Time.realtimeSinceStartup;
        fLerpTime = fLerpTime < 0f ? 0f : fLerpTime;
        fLerpTime = fLerpTime > 1f ? 1f : fLerpTime;
    }

    private void FadeIn()
    {
        // 不是淡入，直接返回
        if (!bFadingIn)
        {
            return;
        }

        // 淡入
        UpdateLerpTime(ref fFadeLerpTime, ref fFadeTimeFlag, FadeInTime);
        // Interpolates from 0, not from the current volume. If the full level is 0, the fade-in
        // finishes on its first step.
        curbgMusicVolume = Mathf.Lerp(0f, bgMusicVolLimit, fFadeLerpTime);

        if (curbgMusicVolume >= bgMusicVolLimit)    // 淡入完成
        {
            curbgMusicVolume = bgMusicVolLimit;
            bFadingIn = false;
            bFadingOut = false;
        }

        backgroundAudio.volume = curbgMusicVolume;
    }

    private void FadeOut()
    {
        if (!bFadingOut)
        {
            return;
        }

        // 淡出
        UpdateLerpTime(ref fFadeLerpTime, ref fFadeTimeFlag, FadeOutTime);
        // Interpolates from full volume down to 0. The fade-out counts as done below 0.1, so with
        // a full level of 1 and a 1s FadeOutTime it ends after about 0.9s. A full level under 0.1
        // finishes on the first step.
        curbgMusicVolume = Mathf.Lerp(bgMusicVolLimit, 0f, fFadeLerpTime);

        if (curbgMusicVolume < 0f)
        {
            curbgMusicVolume = 0f;
        }

        backgroundAudio.volume = curbgMusicVolume;
        if (curbgMusicVolume < .1)              // 淡出完成
        {
            curbgMusicVolume = 0f;
            bFadingOut = false;

            // 播放新音乐
            if (newbgMusicIdx >= 0)
            {
                // The new track starts at volume 0 and, when progress is reset, fades in on the
                // next FadeIn call. If no track is pending, the old one keeps playing at its last,
                // quiet volume.
                bFadingIn = true;

                backgroundAudio.clip = backgroundClip[newbgMusicIdx];
                backgroundAudio.volume = curbgMusicVolume;
                backgroundAudio.loop = true;
                PlayBackgroundMusic(true);
                newbgMusicIdx = -1;

                fFadeLerpTime = 0f;
            }
        }
    }

    /// <summary>
    /// Has an effect only when PAUSE is listed in dodgeBKClip. The music is then held at the dodge
    /// level until ResumeFromDodge.
    /// </summary>
    public void SetPauseDodge()
    {
        SetBKMusicDodge(ClipType.PAUSE);
    }

    /// <summary>
    /// Jumps straight to restoring, using the z duration of the last dodge index. curDodgeClip
    /// keeps its value.
    /// </summary>
    public void ResumeFromDodge()
    {
        fDodgeLerpTime = 0f;
        fDodgeTimeFlag = Time.realtimeSinceStartup;
        curBKMusicState = BKMusicState.BKState_DODGEEND;
    }

    private void SetBKMusicDodge(ClipType type)
    {
        // 检查是否需要Dodge，需要则返回一个下标
        int iIdx = CheckNeedDodge(type);
        // Dodging is skipped for unlisted types, for indices outside dodgeParams, and when music
        // is muted.
        if (iIdx < 0 || iIdx >= dodgeParams.Length || bgMusicVolLimit == 0f)
        {
            return;
        }

        // DODGE歌曲音量为0时，暂停歌曲不显示
        if (curDodgeClip == ClipType.PAUSE && dodgeVolume == 0f)
        {
            return;
        }

        // 如果是正在淡入淡出，则不允许Dodge
        if (type == ClipType.PAUSE)
        {
            // PAUSE cancels any fade in progress and starts the pending track at once, at whatever
            // volume the fade had reached, so the dodge can begin immediately.
            if (bFadingIn || bFadingOut)
            {
                bFadingIn = false;
                bFadingOut = false;
                if (newbgMusicIdx >= 0)
                {
                    backgroundAudio.clip = backgroundClip[newbgMusicIdx];
                    backgroundAudio.volume = curbgMusicVolume;
                    backgroundAudio.loop = true;
                    PlayBackgroundMusic(true);
                    newbgMusicIdx = -1;
                }
            }
        }
        else
        {
            // Other types are dropped during a fade and get no dodge.
            if (bFadingIn || bFadingOut)
            {
                return;
            }

            // Example: a trigger at 10.0s with x=0.3 and y=1.2 ends the hold at 11.5s. A repeat
            // trigger during lowering or holding still moves this time later before returning
            // below.
            fDodgeEndTime = Time.realtimeSinceStartup + dodgeParams[iIdx].x + dodgeParams[iIdx].y;

            // 已经开始过滤了
            if (iIdx == -1)
            {
                return;
            }

            if (curBKMusicState == BKMusicState.BKState_DODGEBEGIN ||
                curBKMusicState == BKMusicState.BKState_DODGING)
            {
                return;
            }
        }           

        // 设置Dodge参数
        curDodgeClip = type;
        iCurDodgeClipIdx = iIdx;
        fDodgeLerpTime = 0f;
        fDodgeTimeFlag = Time.realtimeSinceStartup;
        curBKMusicState = BKMusicState.BKState_DODGEBEGIN;
    }

    /// <summary>
    /// Lowers the music from full to the dodge level over dodgeParams.x. Like the other dodge
    /// steps, it is frozen while a fade runs.
    /// </summary>
    private void BKMusicBeginDodge()
    {
        // 如果是正在淡入淡出，则该进行
        if (bFadingIn || bFadingOut)
        {
            return;
        }

        // 不是dodge开始阶段，直接返回
        if (curBKMusicState != BKMusicState.BKState_DODGEBEGIN)
        {
            return;
        }

        // 无效的意外情况
        if (iCurDodgeClipIdx < 0 || iCurDodgeClipIdx >= dodgeParams.Length)
        {
            return;
        }

        // 降音阶段
        UpdateLerpTime(ref fDodgeLerpTime, ref fDodgeTimeFlag, dodgeParams[iCurDodgeClipIdx].x);
        curbgMusicVolume = Mathf.Lerp(bgMusicVolLimit, dodgeVolume, fDodgeLerpTime);

        if (curbgMusicVolume <= dodgeVolume)   // 降到底线完成
        {
            curbgMusicVolume = dodgeVolume;
            curBKMusicState = BKMusicState.BKState_DODGING;
        }

        backgroundAudio.volume = curbgMusicVolume;
    }

    /// <summary>
    /// PAUSE dodges never leave DODGING here, while others leave once the realtime passes
    /// fDodgeEndTime.
    /// </summary>
    private void BKMusicDodging()
    {
        // pause
        if (curDodgeClip == ClipType.PAUSE)
        {
            return;
        }

        // 如果是正在淡入淡出，则该进行
        if (bFadingIn || bFadingOut)
        {
            return;
        }

        // 不是dodging阶段，直接返回
        if (curBKMusicState != BKMusicState.BKState_DODGING)
        {
            return;
        }

        // 判断是否所有需要过滤的clip类型都已经完毕
        bool bAllDodgeEnd = Time.realtimeSinceStartup >= fDodgeEndTime;
        if (!bAllDodgeEnd)
        {
            return;
        }

        // 全部dodge音乐完成
        fDodgeLerpTime = 0f;
        fDodgeTimeFlag = Time.realtimeSinceStartup;
        curBKMusicState = BKMusicState.BKState_DODGEEND;
    }

    /// <summary>
    /// Raises the music from the dodge level back to full over dodgeParams.z, then returns to
    /// NORMAL.
    /// </summary>
    private void BKMusicEndDodge()
    {
        // 如果是正在淡入淡出，则该进行
        if (bFadingIn || bFadingOut)
        {
            return;
        }

        // not in an end dodge state, just return
        if (curBKMusicState != BKMusicState.BKState_DODGEEND)
        {
            return;
        }

        // 无效情况
        if (iCurDodgeClipIdx < 0 || iCurDodgeClipIdx >= dodgeParams.Length)
        {
            return;
        }

        // 再次渐变到原音量
        UpdateLerpTime(ref fDodgeLerpTime, ref fDodgeTimeFlag, dodgeParams[iCurDodgeClipIdx].z);
        curbgMusicVolume = Mathf.Lerp(dodgeVolume, bgMusicVolLimit, fDodgeLerpTime);

        if (curbgMusicVolume >= bgMusicVolLimit)   // 恢复到原音量完成
        {
            curbgMusicVolume = bgMusicVolLimit;
            curBKMusicState = BKMusicState.BKState_NORMAL;
        }

        backgroundAudio.volume = curbgMusicVolume;
    }

    /// <summary>
    /// 检查当前类型音乐需要的过滤时间（-1表示不需要）
    /// </summary>
    private int CheckNeedDodge(ClipType type)
    {
        for (int i = 0; i < dodgeBKClip.Length; i++)
        {
            if (dodgeBKClip[i] == type)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns true when no listed type's first holding slot is playing.
    /// </summary>
    private bool CheckAllDodgeEnd()
    {
        foreach (ClipType type in dodgeBKClip)
        {
            if (IsInPlaying(type))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Stops and empties every looping slot, and resets every slot's owner id. One-shot sounds keep
    /// playing.
    /// </summary>
    public void ClearLoopSound()
    {
        for (int i = 0; i < soundEffectAudio.Length; i++)
        {
            if (soundEffectAudio[i].loop)
            {
                soundEffectAudio[i].Stop();
                soundEffectAudio[i].clip = null;
                soundEffectAudio[i].loop = false;
            }
            loopInstanceID[i] = 0;
        }
    }

    /// <summary>
    /// Draws fade and dodge values at fixed screen positions while bShowDebugInfo is set in the
    /// inspector.
    /// </summary>
    void OnGUI()
    {
        if (bShowDebugInfo)
        {
            GUI.Label(new Rect(100, 200, 200, 80), "BKVolume: " + curbgMusicVolume + "\nFade: " + (bFadingIn || bFadingOut) + "\nfade lerptime: " + fFadeLerpTime);
            GUI.Label(new Rect(100, 320, 200, 80), "DodgeState: " + curBKMusicState + "\ndodge lerptime: " + fDodgeLerpTime);
        }
    }
}
