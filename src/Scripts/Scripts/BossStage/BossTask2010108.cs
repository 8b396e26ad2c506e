/*
 * Runs a boss that enters with its collider off for six seconds, then arms its weapons and watches
 * its health for rage and death. Start, a coroutine, loads attributes, records maximum health,
 * hides the rage effect and subscribes to player respawns before the wait. CheckHpChange polls
 * every 0.3 seconds: below hpBossCrazy it doubles movement speed, speeds up the weapons under
 * WeaponA and WeaponB and drops buffs; at zero health it calls Die and schedules GameOver.
 * Touching the player pauses movement until contact ends, and a respawned player becomes the new
 * target of every weapon and the movement controller.
 */
using UnityEngine;
using System.Collections;
using COMMON;

namespace Scripts.Scripts.BossStage
{
    /// <summary>
    /// BossTask2010108.cs
    /// 大黑船dd9.
    /// </summary>
    public class BossTask2010108 : MonoBehaviour
    {
        /// <summary>
        /// 剩余血量百分比触发boss狂暴状态,满血为1
        /// </summary>
        [Tooltip("剩余血量百分比触发boss狂暴状态,满血为1")]
        public float hpBossCrazy = 0.3f;

        /// <summary>
        /// 狂暴状态的特效
        /// </summary>
        [Tooltip("狂暴状态的特效")]
        public GameObject crazyEffect;

        /// <summary>
        /// 出生多久后开始攻击玩家
        /// </summary>
        [Tooltip("出生多久后开始攻击玩家")]
        public float StartAttack = 3.8f;

        /// <summary>
        /// 被打爆之后多少秒才消失掉
        /// </summary>
        [Tooltip("被打爆之后多少秒才消失掉")]
        public float DestroyDelay = 1.2f;

        /// <summary>
        /// 狂暴丢哪些buff
        /// </summary>
        [Tooltip("狂暴丢哪些buff")]
        public int[] DropBuffers;

        /// <summary>
        /// boss 掉落buff随机半径
        /// </summary>
        [Tooltip("boss 掉落buff随机半径")]
        public float buffDropRadius = 5;

        private int hpCur;
        private int hpTotal;


        /// <summary>
        /// Same two phases in order; with hpTotal 2000 and hpBossCrazy 0.3, rage starts at the
        /// first check below 600.
        /// </summary>
        IEnumerator CheckHpChange(float interval)
        {
            TankBase tankBase = GetComponent<TankBase>();
            //检测狂暴
            while (true)
            {
                hpCur = tankBase.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP];
                if ((float)hpCur / (float)hpTotal < hpBossCrazy)
                {
                    BossCrazy();
                    break;
                }

                yield return new WaitForSeconds(interval);
            }
            //检测死亡
            while (true)
            {
                hpCur = tankBase.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP];
                // Die stops the boss at once; the delay leaves time before GameOver, which in the
                // endless tower also removes the boss.
                if ((float)hpCur <= 0.001f)
                {
                    Die();
                    float waittime = 3f;
                    if (PointsSystem.instance.IsInEndlessTower())
                    {
                        waittime = 2.5f;
                    }

                    Invoke("GameOver", waittime);
                    break;
                }

                yield return new WaitForSeconds(interval);
            }
        }


        private void BossCrazy()
        {
            //狂暴了
            if (crazyEffect != null)
            {
                crazyEffect.SetActive(true);
            }
            //加速
            IMoveControl movecontrol = GetComponent(typeof(IMoveControl)) as IMoveControl;
            // Doubles speed through IMoveControl, so any movement component behind that interface
            // is affected.
            movecontrol.speed = movecontrol.speed * 2;
            //加快射速
            float rate = 2f;
            GameObject weapon = transform.Find("WeaponA").gameObject;
            if (!weapon)
            {
                Debug.Log("cant find weaponA");
            }
            MultiWeaponUnit weaponubit = weapon.GetComponent<MultiWeaponUnit>();
            if (!weaponubit)
            {
                Debug.Log("can't find weponunit in wepona");
            }
            // With rate 2, an attackInteval of 2 becomes 1, a fireRepeat of 3 becomes 6 and a
            // fireRepeatInterval of 0.2 becomes 0.1; fireRepeat takes the rate as an int.
            weaponubit.weaponData.attackInteval /= rate;
            weaponubit.weaponData.fireRepeat *= (int)(rate);
            weaponubit.weaponData.fireRepeatInterval /= rate;

            rate = 2f;
            // WeaponB only gets its attack interval halved.
            weapon = transform.Find("WeaponB").gameObject;
            if (!weapon)
            {
                Debug.Log("cant find weapon b");
            }
            weaponubit = weapon.GetComponent<MultiWeaponUnit>();
            if (!weaponubit)
            {
                Debug.Log("can't find weponunit in wepon b");
            }
            weaponubit.weaponData.attackInteval /= rate;
            // One drop per id in DropBuffers, each at its own position near the boss.
            DropBuffer();
        }

        private void DropBuffer()
        {
            MapData map = MapHelper.GetMapData();
            if (map == null)
            {
                return;
            }
            for (int i = 0; i < DropBuffers.Length; ++i)
            {
                int buffid = DropBuffers[i];
                Vector3 createPos = Vector3.zero;
                createPos = map.GetDropPos(transform.position, true, (int)buffDropRadius);
                LevelRoot.GetSystem<BuffManager>().DropBuff(buffid, 1, createPos, 0.3f, 0, 0);
            }
        }

        /// <summary>
        /// The collider is off until the six-second entry wait ends, so the boss cannot be hit or
        /// collided with during that time.
        /// </summary>
        IEnumerator Start()
        {
            //等待boss进入
            collider.enabled = false;
            //init attr from prefab.         
            if (!PointsSystem.instance.IsInEndlessTower())
            {
                TankBase[] tbs = GetComponentsInChildren<TankBase>();
                foreach (TankBase tb in tbs)
                {
                    tb.InitTankAttrFromPrefab();
                }
            }
            TankBase tankBase = GetComponent<TankBase>();
            hpTotal = tankBase.iMaxLife;

            if (!crazyEffect)
            {
                Debug.LogWarning("invalid reference to boss9003 crazy effect.");
            }
            else
            {
                crazyEffect.SetActive(false);
            }

            Messenger.AddListener<GameObject>("CreatePlayerTank", OnPlayerReBorn);
            yield return new WaitForSeconds(6);
            collider.enabled = true;

            //enable weapon
            InitWeapon();
            // Health checks and weapons both start six seconds after spawn.
            StartCoroutine(CheckHpChange(0.3f));
            yield break;
        }

        void OnDestroy()
        {
            Messenger.RemoveListener<GameObject>("CreatePlayerTank", OnPlayerReBorn);
        }

        private bool InitWeapon()
        {
            // Returns false without arming anything when there is no player tank; only direct
            // children are armed, looked up through IWeaponUnit and cast to WeaponUnit.
            GameObject player = PlayerTankCreate.instance.SelfTank;
            if (player == null)
            {
                return false;
            }

            foreach (Transform child in transform)
            {
                WeaponUnit weapon = child.GetComponent(typeof(IWeaponUnit)) as WeaponUnit;
                if (weapon != null)
                {
                    weapon.target = player;
                    weapon.enabled = true;
                }
            }
            return true;
        }

        private void GameOver()
        {
            if (PointsSystem.instance.IsInEndlessTower())
            {
                // In the endless tower the boss announces its own death through the OnTankDie
                // message before being destroyed.
                Messenger.Broadcast("OnTankDie", gameObject);
                Destroy(gameObject);
                return;
            }
            if (GameManager.instance != null)
                GameManager.instance.Invoke("GameOverWin", 1);
        }

        /*检查碰撞*/
        public virtual void OnCollisionEnter(Collision hit)
        {
            // Contact with the player pauses movement, and the matching exit below resumes it.
            if (hit.gameObject.tag == "Player")
            {
                IMoveControl movecontrol = GetComponent(typeof(IMoveControl)) as IMoveControl;
                movecontrol.stopMove = true;
            }
        }
        public virtual void OnCollisionExit(Collision hit)
        {
            if (hit.gameObject.tag == "Player")
            {
                IMoveControl movecontrol = GetComponent(typeof(IMoveControl)) as IMoveControl;
                movecontrol.stopMove = false;
            }
        }

        /// <summary>
        /// 玩家重生，则boss移动、射击目标换成重生玩家.
        /// </summary>
        /// <param name="player"></param>
        protected void OnPlayerReBorn(GameObject player)
        {
            // Includes inactive children and only changes targets; unlike InitWeapon, it does not
            // enable any weapon.
            WeaponUnit[] weapons = GetComponentsInChildren<WeaponUnit>(true);
            foreach (var weapon in weapons)
            {
                if (weapon)
                {
                    weapon.target = player;
                }
            }
            IMoveControl boss = GetComponent(typeof(IMoveControl)) as IMoveControl;
            if (boss != null)
            {
                boss.target = player;
            }
        }

        /// <summary>
        /// boss死亡
        /// </summary>
        private void Die()
        {
            Collider bodyCollider = null;
            Collider[] allCol = GetComponents<Collider>();
            if (allCol != null && allCol.Length > 0)
            {
                for (int i = 0; i < allCol.Length; ++i)
                {
                    if (!allCol[i].isTrigger)
                    {
                        bodyCollider = allCol[i];
                        break;
                    }
                }
            }

            // Plays the death animation when an Animator is present.
            Animator animator = GetComponent<Animator>();
            if (animator)
            {
                animator.SetTrigger("Die");
            }

            //disable移动
            IMoveControl movecontrol = GetComponent(typeof(IMoveControl)) as IMoveControl;
            movecontrol.stopMove = true;

            //disable武器
            foreach (Transform child in transform)
            {
                // Disables the weapon units on direct children only.
                WeaponUnit weapon = child.GetComponent(typeof(IWeaponUnit)) as WeaponUnit;
                if (weapon != null)
                {
                    weapon.enabled = false;
                }
            }
        }
    }
}
