/*
 * Looks up the next grid cell on the owner's computed path and writes its row, column and the
 * direction toward it into FSM variables, then finishes right away.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EnemyAI")]
	[Tooltip("EnemyAIPathGetNextPt 获取寻路路径下一点的信息(方向、点坐标)")]
    public class EnemyAIPathGetNextPt : FsmStateAction
    {
		[RequiredField]
		[Tooltip("下一点方向")]
		public FsmInt Direction;
		
		[Tooltip("下一点格子")]
		public FsmInt nextGridRow;
		public FsmInt nextGridCol;
		
		//获取路径搜索后，根据当前点获取下一点的信息
		private void NextPtAlongPath()
		{
			PathFindAI pfAI = Owner.gameObject.GetComponent<PathFindAI>();
			// A missing or disabled PathFindAI leaves all three outputs unchanged.
			if (null == pfAI || (!pfAI.enabled))
			{
				return;
			}
			
			// Takes the current cell from the owner's world x and z as a left-up grid position.
			COMMON.GRIDPOS curLeftUpGridPos = MapData.Instance.GetLeftUpGridWithPos(
				Owner.gameObject.transform.position.x,
				Owner.gameObject.transform.position.z);
			
			COMMON.GRIDPOS gridPos = new COMMON.GRIDPOS(0, 0);
			bool ret = pfAI.pathfind.GetPathNextGrid(curLeftUpGridPos, ref gridPos);
			// If the path has no next cell, the outputs keep their previous values.
			if (ret)
			{
				nextGridRow.Value = gridPos.Row;
				nextGridCol.Value = gridPos.Col;
				Direction.Value = (int)curLeftUpGridPos.GetDir(gridPos);
			}
		}
		
		public override void OnEnter()
		{
			NextPtAlongPath();
			
			Finish();
		}
    }
}
