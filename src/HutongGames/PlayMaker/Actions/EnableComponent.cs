/*
 * Sets the enabled flag of the component held in the object variable, for BoxCollider and
 * PlayMakerFSM only. A missing component, missing value or missing flag ends the action with
 * nothing changed.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("GameObject")]
	[Tooltip("Enable Component")]
	public class EnableComponent : FsmStateAction
	{
		public override void Reset()
		{
            this.component = null;
            this.enable = null;
		}
		
		public override void OnEnter()
		{
			this.DoEnableComponent();
		}
		
		private void DoEnableComponent()
		{
			if (this.component == null || this.component.Value == null || this.enable == null)
			{
				base.Finish();
				return;
			}
			// Each type check finishes the action by itself, and the type is matched exactly, so a
			// subclass of either type is not handled here.
			if (this.component.ObjectType == typeof(BoxCollider))
			{
				(this.component.Value as BoxCollider).enabled = this.enable.Value;
				base.Finish();
			}
			if (this.component.ObjectType == typeof(PlayMakerFSM))
			{
				(this.component.Value as PlayMakerFSM).enabled = this.enable.Value;
				base.Finish();
			}
		}
		
        public FsmObject component;
		public FsmBool enable;
	}
}
