/*
 * Freezes enemy tanks for a timed span. Awake halts each existing enemy's rigidbody, attaches a
 * freeze effect and sends the EnemyAI FSM a Freeze event, and Start subscribes so enemies
 * announced by CreateEnemyTank are frozen the same way. Update accumulates scaled time up to
 * effectDuration. Clear then sends UnFreeze to the enemies, removes the freeze buff from players,
 * destroys the attached effects, unsubscribes and destroys this object. Overlay lets a later
 * pickup replace the remaining span with a longer one.
 */
using COMMON;
using UnityEngine;
using System.Collections.Generic;
using conf;

public class FreezeEffect : MonoBehaviour {

    public float effectDuration;
    List<GameObject> _effectList;
    float _effectCounter = 0f;
    private float m_StartTime = 0;

    void Awake()
    {
        _effectList = new List<GameObject>();
        GameObject[] emts = EnemyTankCreate.instance.Enemies;
        if (emts == null)
            return;

        foreach (var e in emts)
        {
            FreezeTank(e);
        }
        
        // Passed with the freeze buff type to BuffTimeVerify when Clear runs.
        m_StartTime = Time.time;
    }

    // Use this for initialization
    void Start() {
        Messenger.AddListener<GameObject>("CreateEnemyTank", OnCreateEnemyTank);
    }
	
	// Update is called once per frame
	void Update () {
        // This uses scaled deltaTime, so the span pauses while Time.timeScale is 0.
        _effectCounter += Time.deltaTime;

        if (_effectCounter >= effectDuration)
        {
            Clear();
        }
    }

    public void UnfreezeTank(GameObject goTank)
    {
        // Tanks lacking a rigidbody or a TankAction are skipped, which matches the check in
        // FreezeTank.
        if (goTank == null || goTank.rigidbody == null || goTank.GetComponent<TankAction>() == null)
            return;

        TankAction ra = goTank.GetComponent<TankAction>();
        ra.SendEventToFSM("EnemyAI", "UnFreeze");
    }

    /// <summary>
    /// Example: with effectDuration 10 and counter 7, 3 s remain; Overlay(5) gives 12 &gt; 10, so
    /// the span becomes a fresh 5 s, while Overlay(2) gives 9 and changes nothing.
    /// </summary>
    public void Overlay(float duration)
    {
        //如果剩余时间小于新增时间，则改为新的时间           
        if (_effectCounter + duration > effectDuration)
        {
            _effectCounter = 0f;
            effectDuration = duration;
        }
    }

    void Clear()
    {
        CGameSafe.instance.GetBuffStuff().BuffTimeVerify(conf.BuffType.BUFF_TYPE_FREEZE, m_StartTime);
        GameObject[] emts = EnemyTankCreate.instance.Enemies;
        if (emts != null)
        {
            foreach (var e in emts)
            {
                UnfreezeTank(e);
            }
        }

        GameObject[] pts = PlayerTankCreate.instance.Players;
        if (pts != null)
        {
            foreach (var p in pts)
            {
                //Time.timeScale = 0 时，fsm 停止，该属性恢复
                if (p == null)
                    continue;
                // Players are released by clearing their freeze buff entry; tanks without
                // BuffOnTank are left alone.
                BuffOnTank bot = p.GetComponent<BuffOnTank>();
                if (bot != null)
                {
                    bot.ClearBuffByType(conf.BuffType.BUFF_TYPE_FREEZE);
                }
            }
        }

        foreach (GameObject go in _effectList)
        {
            if (go != null)
                Destroy(go);
        }

        _effectList.Clear();

        // Unsubscribing here means enemies spawned after Clear are not frozen.
        Messenger.RemoveListener<GameObject>("CreateEnemyTank", OnCreateEnemyTank);
        Destroy(gameObject);
    }

    //新生成一个敌方Tank的时候，冻结他
    private void OnCreateEnemyTank(GameObject goTank)
    {
        FreezeTank(goTank);
    }

    private void FreezeTank(GameObject goTank)
    {
        if (goTank == null || goTank.rigidbody == null || goTank.GetComponent<TankAction>() == null)
            return;

        // The effect is parented to the tank and recorded in _effectList so that Clear can destroy
        // it later.
        GameObject goEffect = COMMON.MapHelper.LoadResource("Effect/Buff/Buff_0005", goTank.transform.position, goTank.transform);
        if (goEffect != null)
        {
            _effectList.Add(goEffect);
        }
        // Velocity is zeroed in addition to the FSM event, so the tank stops moving at once.
        goTank.rigidbody.velocity = Vector3.zero;

        TankAction ta = goTank.GetComponent<TankAction>();
        ta.SendEventToFSM("EnemyAI", "Freeze");
    }
}
