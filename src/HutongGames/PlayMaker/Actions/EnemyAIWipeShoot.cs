/*
 * Fires at the grid cell the tank is about to enter. Awake caches the owner's TankAction. Each
 * entry then looks up the object at the given row and column in MapData. If TankAction says that
 * object can be destroyed, it calls Shoot; otherwise it calls TryShoot.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 寻路扫射，清除前方路障
    /// </summary>
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAIWipeShoot 寻路扫射，清除前方路障")]
    public class EnemyAIWipeShoot : FsmStateAction
    {
        [Tooltip("下一点格子")]
        public FsmInt nextGridRow;
        public FsmInt nextGridCol;

        /// <summary>
        /// This is filled once in Awake. If the owner has no TankAction it stays null, and Shoot
        /// then does nothing.
        /// </summary>
        private TankAction _ta;

        public override void Awake()
        {
            _ta = this.Owner.gameObject.GetComponent<TankAction>();
        }

        private void Shoot()
        {
            if (_ta == null) return;

            if (this.NeedShoot())
            {
                _ta.Shoot();
            }
            else
            {
                _ta.TryShoot();
            }
        }

        /// <summary>
        /// An empty cell, or one whose object ObstacleCanDestroy rejects, gives false.
        /// </summary>
        private bool NeedShoot()
        {
            GameObject nextGo = MapData.Instance.GetGameObjectWithGrid(nextGridRow.Value, nextGridCol.Value);
            if (nextGo != null && _ta.ObstacleCanDestroy(nextGo)) return true;
            return false;
        }

        public override void OnEnter()
        {
            Shoot();
            Finish();
        }
    }
}
