/*
 * Declares a direction input and two events, one for finding a move and one for not finding one.
 * On entry the action finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 比较两个位置是否不同
    /// </summary>
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAIVector3Compare 比较两个位置是否不同")]
    public class EnemyAIVector3Compare : FsmStateAction
    {
        [RequiredField]
        public FsmInt m_Direction;

        [Tooltip("If Find enable move direction , trigger event")]
        public FsmEvent hasMove;

        [Tooltip("If Not Find, trigger event")]
        public FsmEvent noMove;

        public override void OnEnter()
        {
            Finish();
        }
    }
}
