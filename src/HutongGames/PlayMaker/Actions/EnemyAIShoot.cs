/*
 * Has the owner's tank try to shoot on entry. It only does so when the TankMotor's FireInPatrol
 * value is exactly 1, and the action finishes either way.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAIShoot")]
    public class EnemyAIShoot : FsmStateAction
    {
        public void Shoot()
        {
            TankMotor motor = this.Owner.gameObject.GetComponent<TankMotor>();
            // Any FireInPatrol value other than 1 skips the shot.
            if (motor.FireInPatrol == 1)
            {
                TankAction ta = this.Owner.gameObject.GetComponent<TankAction>();
                ta.TryShoot();
            }
        }

        public override void OnEnter()
        {
            Shoot();
            Finish();
        }
    }
}
