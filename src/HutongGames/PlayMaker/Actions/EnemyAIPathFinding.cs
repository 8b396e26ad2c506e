/*
 * Asks the owner's PathFindAI to compute a path from the owner's local position to the target's
 * local position when the state is entered, then finishes at once.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EnemyAI")]
    [Tooltip("自动寻路")] // 会根据TargetObject去寻路
    public class EnemyAIPathFinding : FsmStateAction
    {
        [Tooltip("目标obj")]
        public FsmGameObject TargetObject;
        
        //是否显示路径
        [Tooltip("是否显示路径")]
        public FsmBool ShowPath;
        
        public override void OnEnter()
        {
            PathFindAI pfAI = Owner.gameObject.GetComponent<PathFindAI>();
            
            // A missing target or PathFindAI skips the search silently, and the state still
            // finishes.
            if (TargetObject != null && TargetObject.Value != null && pfAI != null)
            {
                // 寻路
                pfAI.AutoFindPath( Owner.gameObject.transform.localPosition, TargetObject.Value.transform.localPosition );
            }
        
            Finish();
        }
    }
}
