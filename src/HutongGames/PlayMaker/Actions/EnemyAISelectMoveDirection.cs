/*
 * Chooses a movement direction for the owner and reports it through FSM events. A direction from
 * the PathFindAI path wins whenever one exists. Otherwise it builds a pool of candidate
 * directions, either filtered by TankAction.IsDirectionMoveAble or excluding the current
 * direction. It then adds extra copies of the target-facing directions that can be moved in and
 * picks uniformly from the pool. It sends hasMoveAbleDirection when a direction is set and
 * noMoveAbleDirection when the pool is empty.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 选择移动方向
    /// </summary>
    [ActionCategory("EnemyAI")]
    [Tooltip("EnemyAISelectMoveDirection 选择移动方向")]
    public class EnemyAISelectMoveDirection : FsmStateAction
    {
		[RequiredField]
		public FsmInt m_Direction;
		
		[RequiredField]
		[Tooltip("是否根据路况选择可移动方向")]
		public FsmBool m_IsSelectMoveableDirection;
		
		[Tooltip("如果设置了目标obj，则相应于相对目标的方向概率调高")]
		public FsmGameObject m_TargetObject;
		[Tooltip("If Move Able, trigger event")]
		public FsmEvent hasMoveAbleDirection;
		[Tooltip("If Not Move, trigger event")]
		public FsmEvent noMoveAbleDirection;
		
		/// <summary>
		/// Pool size and target direction count are reset on each entry.
		/// </summary>
		int iMoveAbleDirCnt = 0;
		
		int iTargetRelativeDirCnt = 0;
		/// <summary>
		/// Holds up to two target-relative directions, one horizontal and one vertical.
		/// </summary>
		FaceDirection[] retDirs;
		
		private void GetTargetObjectRelativePostion()
		{
			iTargetRelativeDirCnt = 0;
			if (null == m_TargetObject.Value)
			{
				return;
			}
			Vector3 controlerPt = Owner.gameObject.transform.localPosition;
			Vector3 targetObjPt = m_TargetObject.Value.transform.localPosition;
			// A 0.1 dead zone per axis keeps a target that is nearly in line from adding that
			// axis.
			if (0.1 < Mathf.Abs(controlerPt.x - targetObjPt.x))
			{
				if (controlerPt.x > targetObjPt.x)
				{
					retDirs[iTargetRelativeDirCnt] = FaceDirection.Left;
				}
				else
				{
					retDirs[iTargetRelativeDirCnt] = FaceDirection.Right;
				}
				iTargetRelativeDirCnt ++;
			}
			
			if (0.1 < Mathf.Abs(controlerPt.z - targetObjPt.z))
			{
				if (controlerPt.z > targetObjPt.z)
				{
					retDirs[iTargetRelativeDirCnt] = FaceDirection.Down;
				}
				else
				{
					retDirs[iTargetRelativeDirCnt] = FaceDirection.Up;
				}
				iTargetRelativeDirCnt ++;
			}
		}
		
		private int GetDirAlongPath()
		{
			PathFindAI pfAI = Owner.gameObject.GetComponent<PathFindAI>();
			if (null == pfAI || (!pfAI.enabled))
			{
				// Returns -1 when no path direction is available, which sends OnEnter to the
				// random pool.
				return -1;
			}
			
			AStarPathFind pathFind = pfAI.pathfind;
			
			COMMON.GRIDPOS curLeftUpGridPos = MapData.Instance.GetLeftUpGridWithPos(
				Owner.gameObject.transform.localPosition.x, 
				Owner.gameObject.transform.localPosition.z);
			
			COMMON.GRIDPOS gridPos = new COMMON.GRIDPOS(0, 0);
			bool ret = pathFind.GetPathNextGrid(curLeftUpGridPos, ref gridPos);
			if (ret)
			{
				//返回下一点方向
				return (int)curLeftUpGridPos.GetDir(gridPos);
			}
			
			return -1;
		}
		
        public override void OnEnter()
        {
			int iPathDir = GetDirAlongPath();
			if (-1 != iPathDir)
			{
				m_Direction.Value = iPathDir;
                Fsm.Event(hasMoveAbleDirection);
			}
			else
			{
				iMoveAbleDirCnt = 0;
				// Ten slots are more than enough, since the pool holds at most seven entries.
				retDirs = new FaceDirection[10];
				
				GetTargetObjectRelativePostion();
				
				TankAction tankAction = Owner.gameObject.GetComponent<TankAction>();
				if (null == tankAction)
				{
					// Without a TankAction this returns with no event sent and without calling
					// Finish.
					return;
				}
				
				FaceDirection[] randDirs = new FaceDirection[10];
				int i = 0;
				
				if (m_IsSelectMoveableDirection.Value)
				{
					// Tries directions 0 to 3 and keeps only those the tank can move in.
					for (; i < 4; i++)
					{
						if (tankAction.IsDirectionMoveAble((FaceDirection)i))
						{
							randDirs[iMoveAbleDirCnt] = (FaceDirection)i;
							iMoveAbleDirCnt++;
						}
					}
				}
				else
				{
					for (; i < 4; i++)
					{
						// Skips the current direction; direction 3 is added twice except in level
						// TankBattle5, so from direction 0 the pool is {1,2,3,3} and 3 has a 50%
						// chance.
						if (i != m_Direction.Value)
						{
							randDirs[iMoveAbleDirCnt] = (FaceDirection)i;
							iMoveAbleDirCnt++;
							
							if (i == 3 && Application.loadedLevelName != "TankBattle5")
							{
								randDirs[iMoveAbleDirCnt] = (FaceDirection)i;
								iMoveAbleDirCnt++;
							}
						}
					}
				}
				
				//如果有指定对象目的地，则调节概率
				for (i = 0; i < iTargetRelativeDirCnt; i++)
				{
					// Each target direction that can be moved in adds another copy, so pool
					// {1,2,3} plus target 3 gives 3 a 2-in-4 chance.
					if (tankAction.IsDirectionMoveAble(retDirs[i]))
					{
						randDirs[iMoveAbleDirCnt] = retDirs[i];
						iMoveAbleDirCnt ++;
					}
				}
				
				if (0 < iMoveAbleDirCnt)
				{
					// The integer Range excludes its upper bound, so the index always falls inside
					// the filled pool.
					int rand = Random.Range(0, iMoveAbleDirCnt);
					m_Direction.Value = (int)randDirs[rand];
					Fsm.Event(hasMoveAbleDirection);
				}
				else
				{
					Fsm.Event(noMoveAbleDirection);
				}
			}
			
            Finish();
        }
    }
}
