/*
 * Drives the in-battle HUD. A single scene instance, registered in Awake, listens through
 * Messenger for tank deaths, timer ticks and player spawns. It keeps an enemy counter, a boss-kill
 * counter, an mm:ss clock and the player's HP bar up to date. Outside the endless tower, Start
 * polls every half second until the enemy spawner exists and copies its total. ShowGUI and HideGUI
 * switch panels by BattleGUIState; the fort relay and joystick-setting panels are built on first
 * request. Update runs the hurt-effect timer and the countdown beeps, and ResumeGame unpauses the
 * game after three real-time seconds.
 */
using UnityEngine;
using System.Collections;
using cs;

public enum BattleGUIState
{
    INGAME,
    PAUSE,
    RESULT,
    BATTLEGUI,
	VIPRECHARGE,
    FORTRELAY,
    SETJOYPARAM,
}

public class BattleGUIControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance, so other code can reach the HUD without holding a
    /// reference.
    /// </summary>
    public static BattleGUIControl instance = null;

    public GameObject loadingInfoPanel;
    public GameObject starSplashPanel;

    public GameObject BattleGUI;
    public GameObject pauseBtn;

    public GameObject stagePausePanel;
    public GameObject endlessPausePanel;
    public GameObject endlessResultPanel;

    public GameObject StickBtnMove;
    public GameObject JoyStickMove;
    public GameObject TouchMove;

    public GameObject FireUI;

    // victory condition - kill boss
    public GameObject killBossGO;
    public UILabel killBossLab;
    /// <summary>
    /// Counted only in the endless tower, where the kill-boss label is shown, and reset to zero in
    /// Start.
    /// </summary>
    private int m_iKillBossCount = 0;

    public UILabel tankNumLab;
    public UILabel timeTick;

    public UISlider SelfHPSlider;
    public GameObject		hurtEffect;
    public GameObject		hpBlink;
    public GameObject       countDown;
    public GameObject       setJoyParam;

    /// <summary>
    /// Enemies left. In stage modes it starts at the spawner's total and drops for each regular
    /// enemy killed. In the endless tower it starts at zero and rises with each enemy death.
    /// </summary>
    private int m_iTankNum = 0;
    /// <summary>
    /// Seconds the hurt overlay stays up. It is set to 2 when a drop leaves HP under 30%, and
    /// CheckHurtEffect counts it down each frame.
    /// </summary>
    private float hurtEffectCounter = 0;
    private GameObject resultItemDesc;

    /// <summary>
    /// Real time of the last countdown beep, and the beep index within the three-beep cycle; a step
    /// of 0 means no countdown is running.
    /// </summary>
    private float m_fCountDownBeginTime;
    private float m_fCountDownCurTime;
    private float m_fCountDownStep;

	private GameObject vipRechargePanel;
    private GameObject m_setJoyParamPanel;

    // fortress mode
    private GameObject FortRelayPanel;

    /// <summary>
    /// UI camera transform, looked up once in Awake and used as the parent of every panel built by
    /// CreateGUIFromPrefab.
    /// </summary>
    private Transform m_UICamera;

    void Awake()
    {
        instance = this;
        m_UICamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI).transform;
    }

    // Use this for initialization
    IEnumerator Start()
    {
        // Without a points system the coroutine ends before any Messenger listener is registered,
        // so the counters, clock and HP bar never update.
        if (PointsSystem.instance == null)
            yield break;

        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
        Messenger.AddListener<float>("OnTimerTick", OnTimerTick);
        Messenger.AddListener<GameObject>("CreatePlayerTank", OnPlayerBorn);
        
        m_iKillBossCount = 0;
        m_iTankNum = 0;
        tankNumLab.text = m_iTankNum.ToString();

        bool bIsInEndlesTower = PointsSystem.instance.IsInEndlessTower();
        killBossGO.SetActive(bIsInEndlesTower);

        if (!bIsInEndlesTower)
        {
			// The stage script loads now unless a screen talk must run first, in which case only
			// the loading info panel is shown.
			if (!ScreenTalk.NeedTalk())
			{
				PointsSystem.instance.LoadCurrCustomScript();
			}
			else if (loadingInfoPanel)
			{
				loadingInfoPanel.SetActive(true);
			}

            if (pauseBtn != null)
            {
                // Steel mode hides the pause button; every other stage mode shows it.
                if (PointsSystem.instance.IsInSteelMode())
                {
                    NGUITools.SetActive(pauseBtn, false);
                }
                else
                {
                    NGUITools.SetActive(pauseBtn, true);
                }
            }

			EnemyTankCreate etc = null;
            // The enemy spawner may not exist yet, so this polls every 0.5 s until
            // EnemyTankCreate.instance is set, then copies its total into the label. Until it
            // appears, the VIP panel below is not built.
            while (true)
            {
                etc = EnemyTankCreate.instance;
                if (etc != null)
                {
                    m_iTankNum = etc.TotalEnemyNum;                  
                    tankNumLab.text = m_iTankNum.ToString();
                    break;
                }

                yield return new WaitForSeconds(0.5f);
            }
        }

		CreateVIPRechargeUI();

        if (pauseBtn != null)
        {
            // 新手关时不显示暂停按钮
            GuideSystem gs = CGameRoot.GetGameSystem<GuideSystem>();
            if (gs != null && gs.StageGuide)
            {
                NGUITools.SetActive(pauseBtn, false);
            }
        }
    }

	/// <summary>
	/// Loads the VIP recharge panel once as a hidden child of this object, so ShowGUI(VIPRECHARGE)
	/// only has to activate it.
	/// </summary>
	void CreateVIPRechargeUI()
	{
		vipRechargePanel = COMMON.MapHelper.LoadResource("Prefabs/GUI/Panel - VIPRecharge", Vector3.zero, transform);
		vipRechargePanel.transform.localScale = Vector3.one;
		vipRechargePanel.SetActive(false);

		VIPRecharge rechargeComponent = vipRechargePanel.GetComponent<VIPRecharge>();
		if (rechargeComponent != null)
		{
			rechargeComponent.backBtn.SetActive(true); // 需要保留返回键
		}
	}
     
    /// <summary>
    /// A player death empties the HP bar. In the endless tower every enemy death raises the counter
    /// and may count a boss kill. Elsewhere only tanks the spawner reports as regular lower it, so
    /// other enemy kinds leave the counter as it is.
    /// </summary>
    void OnTankDie(GameObject goTank)
    {
        if (goTank.CompareTag("Player"))
        {
            UpdateSelfHPBar(0);
        }
        else if (goTank.CompareTag("Enemy"))
        {
            // 尝试生成的僵尸，在死亡后生成新的僵尸用于替换，视作增加一个敌人
            if (PointsSystem.instance.IsInEndlessTower())
            {
                IncTankNum();
                UpdateKillBossCount(goTank);
		    }
			else if (EnemyTankCreate.instance.IsRegularTank(EnemyTankCreate.instance.GetTankKey(goTank)))
		    {
				DecTankNum();
            }
        }
    }
	

	private void UpdateKillBossCount(GameObject goTank)
	{
		TankBase tank = goTank.GetComponent<TankBase>();
		if (tank == null)
		{
			return;
		}

		// Only tanks whose type equals the boss type are counted; an object without a TankBase is
		// ignored.
		bool bIsBoss = (tank.iTankType == (int)conf.TankType.TANK_TYPE_BOSS);
		if (bIsBoss)
		{
			m_iKillBossCount++;

			if (killBossLab != null)
			{
                killBossLab.text = m_iKillBossCount.ToString();
			}
		}
	}

    private void OnTimerTick(float timer)
    {
        if (timeTick == null)
            return;

        // Rounds up so a partial second still counts: 125.3 becomes 126 seconds, shown as 02:06.
        int sec = (int)(Mathf.Ceil(timer));
        int minute = sec / 60;
        sec = sec % 60;

        timeTick.text = string.Format("{0:d2}:{1:d2}", minute, sec);
    }

    void DecTankNum()
    {
        --m_iTankNum;
        // Clamped at zero, so extra deaths never show a negative count.
        if (m_iTankNum < 0)
            m_iTankNum = 0;
        if (tankNumLab != null)
            tankNumLab.text = m_iTankNum.ToString();
    }

	public void IncTankNum()
	{
		++m_iTankNum;
		if (tankNumLab != null)
			tankNumLab.text = m_iTankNum.ToString();
	}

    /// <summary>
    /// Shows one part of the battle UI; states without a case here have no effect.
    /// </summary>
    public void ShowGUI(BattleGUIState state)
    {
        switch (state)
        {
            // INGAME is the resume path. It hides both pause panels, restarts the countdown
            // animation and starts the beep cycle, while ResumeGame unpauses after three seconds.
            case BattleGUIState.INGAME:
                pauseBtn.SetActive(true);
                stagePausePanel.SetActive(false);
                endlessPausePanel.SetActive(false);
                NGUITools.SetActive(countDown, true);
                countDown.GetComponentInChildren<UISpriteAnimation>().Reset();
                PlayCountDownAudio();
                break;
            case BattleGUIState.PAUSE:
                pauseBtn.SetActive(false);
                // Endless tower and fort mode share the endless pause panel; other modes use the
                // stage pause panel.
                if (PointsSystem.instance.IsInEndlessTower() || PointsSystem.instance.IsFortMode())
                {
                    endlessPausePanel.SetActive(true);
                }
                else
                {
                    stagePausePanel.SetActive(true);
                }
                break;
            case BattleGUIState.RESULT:
                if (PointsSystem.instance.IsInSteelMode())
                {
                    endlessResultPanel.SetActive(true);
                }
                else
                {
                    Debug.LogError("其它战场的结算面板都是单独处理的，不能走这里");
                }
                BattleGUI.SetActive(false);
                break;
            case BattleGUIState.BATTLEGUI:
                BattleGUI.SetActive(true);
                // MoveMode 0 shows the stick-button control and 1, the default when unset, shows
                // the joystick; any other value hides both.
                int nMode = Configuration.GetInt("MoveMode", 1);
                StickBtnMove.SetActive(nMode == 0);
                JoyStickMove.SetActive(nMode == 1);
                break;
            case BattleGUIState.VIPRECHARGE:
                vipRechargePanel.SetActive(true);
                break;
            case BattleGUIState.FORTRELAY:
                // Created from the prefab on first request and reused afterwards. If creation
                // fails nothing is shown, and the next request tries again.
                if (FortRelayPanel == null)
                {
                    FortRelayPanel = CreateGUIFromPrefab("Prefabs/GUI/Fort/Panel - FortRelay");
                }
                if (FortRelayPanel)
                {
                    FortRelayPanel.SetActive(true);
                }

                break;
            case BattleGUIState.SETJOYPARAM:
                // Built once by loading and instantiating the prefab directly under the UI camera;
                // later requests only reactivate it.
                if (m_setJoyParamPanel == null)
                {
                    m_setJoyParamPanel = Resources.Load("Prefabs/GUI/Tmp - Panel - SetJoyParam") as GameObject;
                    m_setJoyParamPanel = Instantiate(m_setJoyParamPanel) as GameObject;
                    Camera uiCam = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
                    m_setJoyParamPanel.transform.parent = uiCam.transform;
                    m_setJoyParamPanel.transform.localPosition = Vector3.zero;
                    m_setJoyParamPanel.transform.localScale = Vector3.one;
                }

                m_setJoyParamPanel.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Only the joystick-setting panel can be hidden here. It must have been shown once through
    /// ShowGUI, so that the field is set.
    /// </summary>
    public void HideGUI(BattleGUIState state)
    {
        switch (state)
        { 
            case BattleGUIState.SETJOYPARAM:
                m_setJoyParamPanel.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 更新血条
    /// </summary>
    public void UpdateSelfHPBar(float fHPPercent)
    {
        if (SelfHPSlider == null)
        { 
            return;
        }

        UISprite widget = SelfHPSlider.foregroundWidget as UISprite;
        if (widget == null)
        { 
            return;
        }

        // Zero or negative HP only empties the bar and leaves the sprite, blink and hurt effect as
        // they were.
        if (fHPPercent <= 0.0f)
        {
            SelfHPSlider.value = 0;
            return;
        }

        // Compared with the previous slider value before it is overwritten, so the hurt effect
        // fires only when HP drops, not when it rises while still low.
        bool bAlert = fHPPercent < SelfHPSlider.value;
        SelfHPSlider.value = fHPPercent;
        // Below 30% the blink indicator turns on. A drop also shows the hurt overlay for two
        // seconds with a looping heartbeat, which CheckHurtEffect later stops.
        if (fHPPercent < 0.3f)
        {
            widget.spriteName = "Battle_juese_red";
            hpBlink.SetActive(true);
            if (hurtEffect != null && bAlert)
            {
                hurtEffect.SetActive(true);
                hurtEffectCounter = 2.0f;
                AudioManager.instance.PlayEffectSoundByType(ClipType.DYINGHEARTBEAT, true);
            }
        }
        else
        {
            widget.spriteName = "Battle_juese_red";
            hpBlink.SetActive(false);
        }
    }

    void CheckHurtEffect()
    {
        hurtEffectCounter -= Time.deltaTime;
        // Turns the overlay off and stops the heartbeat once the two-second timer runs out. The
        // counter keeps falling below zero afterwards until a new drop resets it to 2.
        if (hurtEffectCounter < 0 && hurtEffect.activeInHierarchy)
        {
            hurtEffect.SetActive(false);
            AudioManager.instance.StopEffectSoundByType(ClipType.DYINGHEARTBEAT);
        }

    }

    public void ResumeGame()
    {
        StartCoroutine(ResumeGameCoroutine());
    }

    /// <summary>
    /// Waits on realtimeSinceStartup, which Time.timeScale does not affect, so the three seconds
    /// pass even while scaled time is stopped.
    /// </summary>
    IEnumerator ResumeGameCoroutine()
    {
        float resumeTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < resumeTime + 3f)
        {
            yield return null;
        }

        countDown.SetActive(false);
        GameManager.instance.PauseGame(false);
    }

    // Update is called once per frame
    void Update()
    {
        CheckHurtEffect();
        CheckCountDownAudio();
    }

    public void CreateBattleResultPanel(bool bVictory)
    {

        // Index 0 is the win entry and 1 the fail entry in both arrays, so the prefab and the
        // object name always match.
        string[] strPrefab = { "Prefabs/GUI/Battle/Panel - BattleWin", "Prefabs/GUI/Battle/Panel - BattleFail" };
        string[] strName = { "BattleWin", "BattleFail" };
        int nIndex = bVictory ? 0 : 1;

        GameObject battleResult = CreateGUIFromPrefab(strPrefab[nIndex]);
        if (battleResult != null)
        {
            battleResult.name = strName[nIndex];
        }
    }

    public void CreateEndlessScorePanel()
    {
        GameObject resultPanelPrefab = CreateGUIFromPrefab("Prefabs/GUI/Battle/Panel - EndlessResult 1");
        if (resultPanelPrefab != null)
        {
            resultPanelPrefab.name = "Endless result";
        }
    }

    /// <summary>
    /// Instantiates a prefab under the UI camera with unit scale, zero position and zero rotation;
    /// it returns null when the helper yields nothing, and callers check for that.
    /// </summary>
    GameObject CreateGUIFromPrefab(string prefab)
    {
        GameObject GUIPrefab = COMMON.MapHelper.CreateGameObjWithPerfab(prefab);
        if (GUIPrefab != null)
        {
            GUIPrefab.transform.parent = m_UICamera;
            GUIPrefab.transform.localScale = Vector3.one;
            GUIPrefab.transform.localPosition = Vector3.zero;
            GUIPrefab.transform.localEulerAngles = Vector3.zero;
        }

        return GUIPrefab;
    }

    /// <summary>
    /// Destroys the movement and fire controls and nulls their fields, so the null checks here skip
    /// them on a later call. The SkillButtons sibling of the fire UI is destroyed along with it.
    /// </summary>
    public void DestroyBattleControls()
    {
        if (StickBtnMove != null)
        {
            Destroy(StickBtnMove);
            StickBtnMove = null;
        }
        
        if (JoyStickMove != null)
        {
            Destroy(JoyStickMove);
            JoyStickMove = null;
        }

        if (TouchMove != null)
        {
            Destroy(TouchMove);
            TouchMove = null;
        }
        
        if (FireUI != null)
        {
            Transform fireUIP = FireUI.transform.parent;
            Transform subUI = fireUIP.FindChild("SkillButtons");
            if (subUI != null && subUI.gameObject != null)
            {
                Destroy(subUI.gameObject);
            }
            Destroy(FireUI);

            FireUI = null;
        }
    }

    /// <summary>
    /// Each player spawn reapplies the BATTLEGUI state, so the move control follows the current
    /// MoveMode setting.
    /// </summary>
    private void OnPlayerBorn(GameObject go)
    {
        if (go != null)
        {
            ShowGUI(BattleGUIState.BATTLEGUI);
        }
    }
    /// <summary>
    /// Plays one beep and advances the step, wrapping from 3 to 0. Starting from 0, the first call
    /// sets 1, and CheckCountDownAudio then beeps at 2 and at 0. That gives three beeps about a
    /// second apart before the cycle stops.
    /// </summary>
    private void PlayCountDownAudio()
    {
        AudioManager.instance.PlayEffectSoundByType(ClipType.COUNTDOWN, false);
        m_fCountDownBeginTime = Time.realtimeSinceStartup;
        m_fCountDownStep++;
        if (m_fCountDownStep == 3)
        {
            m_fCountDownStep = 0;
        }
    }

    private void CheckCountDownAudio()
    {
        if (m_fCountDownStep == 0)
        {
            return;
        }
        
        // 防止因为game slow导致声音播放错乱
        if (Time.frameCount % 5 != 0)
        {
            return;
        }

        // Checked only every fifth frame, so beeps are at least one real second apart, or up to
        // about 1.08 s at 60 fps.
        if (Time.realtimeSinceStartup - m_fCountDownBeginTime >= 1.0f)
        {
            PlayCountDownAudio();
        }
        
    }
}
