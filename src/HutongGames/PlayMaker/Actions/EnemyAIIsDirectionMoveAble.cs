/*
 * Asks the owner's TankAction whether the tank can move in the given direction. It then fires one
 * of two events for that outcome, picked at random by weight, and finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 检查向某个方向走，会不会碰壁
    /// </summary>
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAIIsDirectionMoveAble 方向是否可以移动")]
    public class EnemyAIIsDirectionMoveAble : FsmStateAction
    {
        [RequiredField]
        public FsmInt m_Direction;

        [Tooltip("If Move Able, trigger event1")]
        public FsmEvent moveEvent1;

        [Tooltip("If Move Able, trigger event2")]
        public FsmEvent moveEvent2;

        [Tooltip("If Not Move, trigger event1")]
        public FsmEvent cantMoveEvent1;

        [Tooltip("If Not Move, trigger event2")]
        public FsmEvent cantMoveEvent2;

        /// <summary>
        /// The two rates on each branch are relative weights against their sum, not percentages, so
        /// 30 and 10 give a 3 to 1 split.
        /// </summary>
        [Tooltip("If can Move, trigger event1 rate")]
        public int moveEventRate1 = 50;

        [Tooltip("If can Move, trigger event2 rate")]
        public int moveEventRate2 = 50;

        [Tooltip("If Not Move, trigger event1 rate")]
        public int cantMoveEventRate1 = 50;

        [Tooltip("If Not Move, trigger event2 rate")]
        public int cantMoveEventRate2 = 50;


        public override void OnEnter()
        {
            // The stored integer is cast straight to FaceDirection, so it must use that enum's
            // numbering.
            if (this.Owner.gameObject.GetComponent<TankAction>().IsDirectionMoveAble((FaceDirection)m_Direction.Value))
            {
                // The roll falls in 0 up to the sum minus 1. With the default 50 and 50, rolls 0
                // to 49 fire moveEvent1 and 50 to 99 fire moveEvent2. A moveEventRate1 of 0 always
                // picks moveEvent2.
                int moveRate = Random.Range(0, moveEventRate1+moveEventRate2);
                if (moveRate < moveEventRate1)
                    Fsm.Event(moveEvent1);
                else
                    Fsm.Event(moveEvent2);
            }
            else
            {
                // This uses the same weighted pick as the movable branch, applied to the two
                // cannot-move events.
                int cantMoveRate = Random.Range(0, cantMoveEventRate1 + cantMoveEventRate2);
                if (cantMoveRate < cantMoveEventRate1)
                    Fsm.Event(cantMoveEvent1);
                else
                    Fsm.Event(cantMoveEvent2);
            }
            Finish();
        }
    }
}
