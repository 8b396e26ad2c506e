/*
 * Calls TryStop on the owner's TankAction when the state is entered, then finishes in the same
 * frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAIStop")]
    public class EnemyAIStop : FsmStateAction
    {
        public void Stop()
        {
            TankAction ta = this.Owner.gameObject.GetComponent<TankAction>();
            ta.TryStop();
        }

        public override void OnEnter()
        {
            Stop();
            Finish();
        }
    }
}
