/*
 * Contact damage zone. A non-trigger collider with a qualifying tag is hurt once on entry and then
 * again every Frequency seconds while it stays inside. Each object's elapsed time is kept in
 * _timer: it is added or reset on entry, removed on exit and cleared on disable, and every five
 * seconds entries whose object was destroyed are dropped. Objects with MapTileHealth take
 * Common.MaxValue damage rather than Damage.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 接触伤害，比如障碍物
/// </summary>
public class TouchHurt : MonoBehaviour 
{
    [Tooltip("是否对建筑造成伤害")]
    public bool HurtWall = false;
    [Tooltip("是否对敌人造成伤害")]
    public bool HurtEnemy = false;
    [Tooltip("伤害的频率，以秒计")]
    public float Frequency = 1f;
    [Tooltip("每次造成多少伤害")]
    public int Damage = 20;

	private Dictionary<GameObject, DictValue> _timer;
	private float m_LastCheckTime = 0;
    void Awake()
    {
        _timer = new Dictionary<GameObject, DictValue>();
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
        _timer.Clear();
    }

    void Update()
    {
		m_LastCheckTime += Time.deltaTime;
		if(m_LastCheckTime > 5)
		{
			GameObject[] gos = new GameObject[_timer.Count];
			// The keys are copied first so entries can be removed without changing the collection
			// being looped over.
			_timer.Keys.CopyTo(gos, 0);
			foreach(GameObject go in gos)
			{
				if(go == null)
				{
					_timer.Remove(go);
				}
			}
			m_LastCheckTime = 0;
		}

        if (_timer.Count > 0)
        {
            Dictionary<GameObject, DictValue>.KeyCollection keys = _timer.Keys;
            if (keys != null)
            {
                foreach (GameObject go in keys)
                {
                    // Negative timers are skipped. Otherwise a timer counts up and, once it
                    // reaches Frequency, deals damage and restarts from zero; e.g. Frequency 1
                    // hurts about once a second after the entry hit.
                    if (_timer[go] == null || _timer[go].fValue < 0)
                    {
                        continue;
                    }
					else if(_timer[go].fValue >= Frequency)
					{

						HurtOnce(go);
						_timer[go].fValue = 0;
					}
					else
                    {
						_timer[go].fValue += Time.deltaTime;
					}
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
		if (other.isTrigger)
			return;
			
        if (CheckHurtValid(other.gameObject))
        {
            if (!_timer.ContainsKey(other.gameObject))
            {
                _timer.Add(other.gameObject, new DictValue(0f));
            }
			else
			{
				// Entering again restarts the count, so a timed hit does not follow the entry hit
				// too soon.
				_timer[other.gameObject].fValue = 0;
			}
            HurtOnce(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (CheckHurtValid(other.gameObject))
        {
            if (_timer.ContainsKey(other.gameObject))
            {
                _timer.Remove(other.gameObject);
            }
        }
    }

    /// <summary>
    /// Players always qualify, walls and oil barrels only with HurtWall, and enemies only with
    /// HurtEnemy.
    /// </summary>
    bool CheckHurtValid(GameObject go)
    {
        if (HurtWall)
        {
            if (go.CompareTag("Wall") || go.CompareTag("OilBarrel"))
            {
                return true;
            }
        }
        if (HurtEnemy && go.CompareTag("Enemy"))
        {
            return true;
        }
        return go.CompareTag("Player");
    }

    void EnableCollider()
    {
    }

    void HurtOnce(GameObject go)
    {
		if(go == null)
		{
			return;
		}
		
        Health h = go.GetComponent<Health>();
        if (h != null)
        {
            h.Hurt(new Harm(Damage, HarmType.Normal), true);
        }
		MapTileHealth mth = go.GetComponent<MapTileHealth>();
		if(mth)
		{
			mth.Hurt((Harm)Common.MaxValue);
		}
    }

    class DictValue
    {
        public float fValue = 0;

        public DictValue(float v)
        {
            fValue = v;
        }
    }
}
