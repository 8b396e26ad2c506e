/*
 * Two enemy AI actions that rewrite a direction integer in place. One flips it to its paired
 * opposite: 0 and 1 swap, 2 and 3 swap, and any other value stays as it is. The other picks a
 * random direction that differs from the current one.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAIGetOppositeDiretion")]
    public class EnemyAIGetOppositeDiretion : FsmStateAction
    {
        [RequiredField]
        public FsmInt m_Direction;

        public override void OnEnter()
        {
            switch (m_Direction.Value)
            {
                case 0:
                    m_Direction.Value = 1;
                    break;
                case 1:
                    m_Direction.Value = 0;
                    break;
                case 2:
                    m_Direction.Value = 3;
                    break;
                case 3:
                    m_Direction.Value = 2;
                    break;
                default:
                    break;
            }
            Finish();
        }
    }
    
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAIGetDifferentDiretion")]
    public class EnemyAIGetDifferentDiretion : FsmStateAction
    {
        [RequiredField]
        public FsmInt m_Direction;

        public override void OnEnter()
        {
            // The integer Random.Range excludes its upper bound, so this rolls 0 to 3.
            int defaultDirection = Random.Range(0, 4);
            if (defaultDirection == m_Direction.Value)
            {
                // A roll that matches the current direction moves on to the next one, wrapping 3
                // to 0, so the result always differs. A current value outside 0 to 3 never
                // matches, so any roll is kept.
                m_Direction.Value = (defaultDirection + 1) % 4;
            }
            else
            {
                m_Direction.Value = defaultDirection;
            }
            Finish();
        }
    }
}
