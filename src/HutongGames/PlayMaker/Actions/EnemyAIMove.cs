/*
 * Converts the stored direction integer into a vector with Common.GetVectorByType. It passes that
 * vector and 1f to the owner's TankAction.TryMove, then finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAIMove")]
    public class EnemyAIMove : FsmStateAction
    {
        [RequiredField]
        public FsmInt m_FaceDirection;

        public override void OnEnter()
        {
            Vector3 targetPosition = Common.GetVectorByType(m_FaceDirection.Value);
            TankAction ta = this.Owner.gameObject.GetComponent<TankAction>();
            ta.TryMove(targetPosition, 1f);
            Finish();
        }
    }
}
