/*
 * Applies collision rules to a tank. Contacts with oil barrels and enemies trade crush damage. A
 * RocketMissile trigger deals a huge hit. A timed protection after revive turns the box colliders
 * into triggers. It also counts current wall or border contacts and keeps a list of obstacles
 * ahead, which ForwardHasBox reports. The tank-death message removes dead objects from that list.
 */
using System;
using UnityEngine;
using COMMON;
using cs;

/// <summary>碰撞装甲伤害</summary>
public class TankCollisionDamage : MonoBehaviour
{

    Health _tankHealth;
    System.Collections.ArrayList m_ForwardBoxListObj = new System.Collections.ArrayList();
    bool _inProtection;
    [HideInInspector]
    public int m_HitNewBox;

    void Start()
    {
		_tankHealth = GetComponent<Health>();
		Messenger.AddListener<GameObject>("OnTankDie", OnEnemyDie);
		_inProtection = false;
    }

    /// <summary>
    /// Cancels any pending RevertNormal and restores solid colliders immediately, so a disabled
    /// tank never comes back still protected.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke();
        m_ForwardBoxListObj.Clear();
        if (_inProtection)
            RevertNormal();
        _inProtection = false;
    }

    /// <summary>
    /// The duration is in milliseconds (3000 gives 3 s). A null buff or a non-positive duration
    /// leaves the tank unprotected. m_HitNewBox restarts at zero.
    /// </summary>
    public void ReBorn(conf.ResBuff buff)
    {
        if (buff == null || buff.iDuration <= 0)
            return;

        _inProtection = true;
        m_HitNewBox = 0;
        BoxCollider[] box = GetComponents<BoxCollider>();
        foreach (BoxCollider bc in box)
        {
            bc.isTrigger = true;
        }
        Invoke("RevertNormal", buff.iDuration * 0.001f);
    }

    void OnTriggerEnter(Collider hit)
    {
        string tagStr = hit.tag;
        if (tagStr == "RocketMissile")
        {
            Harm harm = new Harm(99999999, HarmType.Tons);
            if (_tankHealth != null)
                _tankHealth.Hurt(harm,true);
        }
    }

    /// <summary>
    /// Damage is settled first. Wall and border contacts raise the counter, which OnCollisionExit
    /// lowers again. Only walls and component-only enemies lying ahead are added, at most once
    /// each.
    /// </summary>
    void OnCollisionEnter(Collision hit)
    {
        CalculateHitDamage(hit.gameObject, _inProtection);
        if (HasIntersect(hit.gameObject))
            m_HitNewBox++;

        if (isObjectCollision(hit) && isBoxInTankForward(hit) && !m_ForwardBoxListObj.Contains(hit.gameObject))
            m_ForwardBoxListObj.Add(hit.gameObject);
    }

    void OnCollisionExit(Collision hit)
    {
        if (HasIntersect(hit.gameObject))
            m_HitNewBox--;
        if (isObjectCollision(hit) && m_ForwardBoxListObj.Contains(hit.gameObject))
            m_ForwardBoxListObj.Remove(hit.gameObject);
    }

    public bool ForwardHasBox()
    {
        if (m_ForwardBoxListObj.Count > 0)
            return true;
        return false;
    }

    /// <summary>
    /// Drops a dead object from the obstacle list, so it cannot keep ForwardHasBox true.
    /// </summary>
    void OnEnemyDie(GameObject go)
    {
        if (m_ForwardBoxListObj.Contains(go))
            m_ForwardBoxListObj.Remove(go);
    }

    bool HasIntersect(GameObject go)
    {
        if (go.CompareTag("Wall")
            || go.CompareTag("Border"))
            return true;
        return false;
    }

    //判断是否是障碍物碰撞
    bool isObjectCollision(Collision hit)
    {
        if (hit.gameObject.CompareTag("Wall"))
            return true;

        if (hit.gameObject.CompareTag("Enemy"))
        {
            return EnemyIsArch(hit.gameObject);
        }

        return false;
    }

    /// <summary>
    /// True only for an object that has a TankBase but neither a TankAction nor a TankMotor.
    /// </summary>
    bool EnemyIsArch(GameObject goEnemy)
    {
        TankBase tTank = goEnemy.GetComponent<TankBase>();
        TankAction act = goEnemy.GetComponent<TankAction>();
        TankMotor motor = goEnemy.GetComponent<TankMotor>();

        //这种是钢铁坦克部件类型
        if (tTank != null && act == null && motor == null)
            return true;

        return false;
    }

    /// <summary>
    /// Counts as ahead when the collider's center has a larger z than the tank and its x span
    /// overlaps the tank's x ±0.7. With the tank at x 0, a box centered at 1.2 and 1 wide has its
    /// left edge at 0.7, so it still counts.
    /// </summary>
    bool isBoxInTankForward(Collision hit)
    {
        Vector3 colPos = hit.collider.bounds.center;
        Vector3 colSize = hit.collider.bounds.size;
        Vector3 tankPos = gameObject.transform.position;

        if (colPos.z <= tankPos.z)
            return false;
        if (colPos.x - colSize.x * 0.5f > tankPos.x + 0.7f)
            return false;
        if (colPos.x + colSize.x * 0.5f < tankPos.x - 0.7f)
            return false;

        return true;
    }

    /// <summary>
    /// For a breakable barrel, oilHurt = round(CurLife × ratio). With life 100 and ratio 0.5, a
    /// tank with 80 HP destroys the barrel for 100 and takes 50. With 30 HP, the barrel takes 30.
    /// Enemies follow the same pattern with their ratio in thousandths, but a boss simply deals the
    /// tank's full HP. Protection blocks the tank's own damage and hits the other side for
    /// 100000000.
    /// </summary>
    void CalculateHitDamage(GameObject other, bool inProtection)
    {
        if (_tankHealth == null)
            return;

        int myHp = _tankHealth.HP;
        Harm harm = new Harm(0, HarmType.Crushed);
        if (other.CompareTag("OilBarrel"))
        {
            MapTileHealth oilHealth = MapHelper.GetMapTileHealth(other);
            if (oilHealth == null)
                return;

            if (!oilHealth.CanEnemyDestroy)
            {//无法摧毁
                if (inProtection) return;	//无敌不会受到任何伤害

                harm.harm = myHp;
                _tankHealth.Hurt(harm, true);
            }
            else
            {
                if (inProtection)
                {
                    harm.harm = 100000000;
                    oilHealth.Hurt(harm);
                }
                else
                {
                    int oilHurt = Mathf.RoundToInt(oilHealth.CurLife * oilHealth.CollisionDamageRatio);
                    int myHurt = myHp > oilHurt ? oilHealth.CurLife : myHp;
                    harm.harm = myHurt;
                    oilHealth.Hurt(harm);
                    harm.harm = oilHurt;
                    _tankHealth.Hurt(harm, true);
                }
            }
        }
        else if (other.CompareTag("Enemy"))
        {
            if (EnemyIsArch(other))
                return;

            TankBase tTank = other.GetComponent<TankBase>();
            if (tTank == null)
                return;

            if (tTank.iTankType == (int)conf.TankType.TANK_TYPE_BOSS)  //boss
            {
                if (!inProtection)
                {
                    harm.harm = myHp;
                    _tankHealth.Hurt(harm, true);
                }
            }
            //碰撞消灭敌人
            else
            {
                if (inProtection)
                {
                    harm.harm = 100000000;
                    other.GetComponent<Health>().Hurt(harm, true);
                }
                else if (tTank.AttrList != null)
                {
                    int curHp = tTank.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP];
                    int hitDamageRatio = tTank.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_HIT_DAMAGE_RATIO];
                    int hitDamage = Mathf.RoundToInt(curHp * hitDamageRatio / 1000.0f);
                    int myHurt = myHp > hitDamage ? curHp : myHp;
                    harm.harm = myHurt;
                    other.GetComponent<Health>().Hurt(harm, true);
                    harm.harm = hitDamage;
                    _tankHealth.Hurt(harm, true);
                }
            }
        }
    }

    /// <summary>
    /// Ends protection and makes every box collider solid again. It runs through Invoke from
    /// ReBorn, or directly from OnDisable.
    /// </summary>
    void RevertNormal()
    {
        _inProtection = false;
        BoxCollider[] box = GetComponents<BoxCollider>();
        foreach (BoxCollider bc in box)
        {
            bc.isTrigger = false;
        }
    }
}
