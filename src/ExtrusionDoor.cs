/*
 * Cycles a crushing door through timed warning, close and open phases, and hurts tanks standing
 * inside its trigger when it closes. OnTriggerEnter and OnTriggerExit keep a list of the Player or
 * Enemy objects the hurt flags allow. With m_HitHurt off, closing schedules CheckTankHurtOnClose
 * to damage every listed object. With it on, the door listens for ByHitTargetEnter and hurts one
 * listed object per message while closed. Update advances the cycle every fifth frame and removes
 * the door in the endless tower once it falls behind the camera.
 */
using UnityEngine;
using System.Collections.Generic;

/*
挤压门(物件ID：203058001)
*/
public class ExtrusionDoor : MonoBehaviour
{
    /// <summary>
    /// Values are written straight to the animator's State integer, so their order must match the
    /// controller.
    /// </summary>
    private enum STATE_VALUE
    {
        WARING = 0, CLOSE, OPEN,
    }

    [Tooltip("动画控制器")]
    public Animator m_AnimatorController;
    /// <summary>
    /// Starts at its default, WARING, so the cycle opens with the warning animation.
    /// </summary>
    private STATE_VALUE m_StateValue;
    private readonly int m_StateName = Animator.StringToHash("State");
    private float m_BeginTime;

    [Tooltip("预警动画时间(秒)")]
    public float m_WaringTime = 3;

    [Tooltip("开关时间间隙(秒)")]
    public float m_CloseTime = 3;

    [Tooltip("关门才产生伤害,要在门或火车头上加钢体并加本doorTrigger")]
    public bool m_HitHurt = false;

    [Tooltip("关门时的伤害值")]
    public int m_HurtValue = 999999;

    [Tooltip("关门时伤害玩家")]
    public bool m_HurtPlayer = true;

    [Tooltip("关门时伤害敌人")]
    public bool m_HurtEnemy = true;

    /// <summary>
    /// Objects currently inside the trigger; entries leave on exit or when a hit is taken to have
    /// killed them.
    /// </summary>
    private List<GameObject> m_EnterObjectList = new List<GameObject>();

    void Start()
    {
        m_BeginTime = Time.time;
        m_AnimatorController.SetInteger(m_StateName, (int)m_StateValue);
    }

    void OnEnable()
    {
        // Whether to subscribe depends on m_HitHurt at enable time; OnDisable checks the same flag
        // to unsubscribe.
        if(m_HitHurt)
            Messenger.AddListener<GameObject>("ByHitTargetEnter", ByHitTargetEnter);  //于抵触碰撞检查
    }

    void ByHitTargetEnter(GameObject go)
    {
        if (!m_HitHurt) return;
        if (!isTargetGameobject(go.tag)) return;

        // Contact damage counts only while the door is closed.
        if (m_StateValue != STATE_VALUE.CLOSE)
            return;

        HurtSpecATank(go);
    }

    void OnDisable()
    {
        if(m_HitHurt)
            Messenger.RemoveListener<GameObject>("ByHitTargetEnter", ByHitTargetEnter);
    }

    void Update()
    {
        // State updates run every fifth frame, so each phase can last up to four frames longer
        // than its configured time.
        if (Time.frameCount % 5 != 0)
            return;

        UpdateState();
        if (PointsSystem.instance == null)
        {
            return;
        }
        if (PointsSystem.instance.IsInEndlessTower())
        {
            if (Camera.main.transform.position.z - base.transform.position.z >= 12)
            {
                Object.Destroy(this.gameObject);
            }
        }
    }

    void OnTriggerEnter(Collider hit)
    {
        if (null == hit.gameObject)
        {
            return;
        }

        if (isTargetGameobject(hit.gameObject.tag))
        {
            //记录进入物件
            this.m_EnterObjectList.Add(hit.gameObject);
        }
    }

    void OnTriggerExit(Collider hit)
    {
        if (null == hit.gameObject)
        {
            return;
        }

        if (isTargetGameobject(hit.gameObject.tag))
        {
            //记录退出物件
            this.m_EnterObjectList.Remove(hit.gameObject);
        }
    }

    private bool isTargetGameobject(string hitTag)
    {
        if (hitTag == "Player")
        {
            if (this.m_HurtPlayer == true)
                return true;
        }
        else if (hitTag == "Enemy")
        {
            if (this.m_HurtEnemy == true)
                return true;
        }

        return false;
    }

    private void UpdateState()
    {
        if (m_AnimatorController == null)
        {
            return;
        }

        //检查玩家与目标的距离,在可视范围内才会播放声音
        float fOrthorSize = Camera.main.orthographicSize;
        float fDistZ = this.gameObject.transform.position.z - Camera.main.transform.position.z;
        bool isInClamp = false;
        // Sounds play only when the door's z lies within three orthographic sizes of the camera,
        // e.g. ±15 units with size 5.
        if (fDistZ <= fOrthorSize * 3 && fDistZ >= (-fOrthorSize) * 3)
        {
            isInClamp = true;
        }


        switch (m_StateValue)
        {
            case STATE_VALUE.WARING:
                if (Time.time - m_BeginTime >= m_WaringTime)
                {
                    m_StateValue = STATE_VALUE.CLOSE;
                    m_AnimatorController.SetInteger(m_StateName, (int)m_StateValue);
                    m_BeginTime = Time.time;
                    //播放声音
                    if(isInClamp && AudioManager.instance != null)
                        AudioManager.instance.PlayEffectSoundByType(ClipType.CLOSEEXTRUDEDOOR, false, 0);
                    // Damage is delayed 0.6 seconds into the closing phase.
                    if(!m_HitHurt)
                        Invoke("CheckTankHurtOnClose", 0.6f);//片段点击伤害
                }
                break;

            case STATE_VALUE.CLOSE:
                if (Time.time - m_BeginTime >= m_CloseTime)
                {
                    m_StateValue = STATE_VALUE.OPEN;
                    m_AnimatorController.SetInteger(m_StateName, (int)m_StateValue);
                    m_BeginTime = Time.time;

                    //播放声音
                    if (isInClamp && AudioManager.instance != null)
                        AudioManager.instance.PlayEffectSoundByType(ClipType.OPENEXTRUDEDOOR, false, 0);
                }
                break;

            case STATE_VALUE.OPEN:
                // The open phase reuses m_CloseTime, so closed and open last equally long.
                if (Time.time - m_BeginTime >= m_CloseTime)
                {
                    m_StateValue = STATE_VALUE.WARING;
                    m_AnimatorController.SetInteger(m_StateName, (int)m_StateValue);
                    m_BeginTime = Time.time;
                }
                break;

            default:
                return;
        }
    }

    private void HurtSpecATank(GameObject goSpecTank)
    {
        if (m_EnterObjectList.Count <= 0)
        {
            return;
        }

        foreach (GameObject go in m_EnterObjectList)
        {
            if (go != goSpecTank)
                continue;

            Health oHealth = go.GetComponent<Health>();
            if (oHealth != null)
            {
                //伤害
                int beforeHp = oHealth.HP;
                oHealth.Hurt(m_HurtValue, true);
                // A hit at or above the prior HP is taken as a kill and the object leaves the
                // list; the break right after stops the foreach from continuing over the changed
                // list.
                if (beforeHp <= m_HurtValue)
                    m_EnterObjectList.Remove(go);
            }
            break;
        }
    }

    void CheckTankHurtOnClose()
    {
        if(m_EnterObjectList.Count <= 0)
            return;

        // Kills are gathered apart and removed after the loop because the list can't change during
        // enumeration; destroyed entries are skipped but stay listed.
        List<GameObject> hurtObjects = new List<GameObject>();
        foreach(GameObject go in m_EnterObjectList)
        {
            if(go == null) continue;
            Health oHealth = go.GetComponent<Health>();
            if(oHealth != null)
            {
                //伤害
                int beforeHp = oHealth.HP;    
                oHealth.Hurt(m_HurtValue, true);
                if(beforeHp <= m_HurtValue)
                    hurtObjects.Add(go);
            }
        }

        foreach(GameObject go in hurtObjects)
        {
            m_EnterObjectList.Remove(go);
        }
        hurtObjects.Clear();
    }
}
