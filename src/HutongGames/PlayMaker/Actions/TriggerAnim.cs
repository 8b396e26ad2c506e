/*
 * Fires an Animator trigger, named by animName, on the target object when the state is entered.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Animator")]
	[Tooltip("Trigger Animator")]
	public class TriggerAnim : FsmStateAction
	{
		[CheckForComponent(typeof(Animator))]
		[RequiredField]
		[Tooltip("Game Object to trigger the animator.")]
		public FsmOwnerDefault gameObject;
		
		[Tooltip("The name of the animation to play.")]
		public FsmString animName;
		
		private Animator anim;
		
		public override void Reset()
		{
			gameObject = null;
			animName = null;
		}
		
		
		public override void OnEnter()
		{
			DoTriggerAnim();
		}

		void DoTriggerAnim()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			
			// A missing object, an empty name or a missing Animator each finish the action early,
			// and the last two log a warning.
			if (go == null)
            {
                Finish();
                return;
            }
			
			if (string.IsNullOrEmpty(animName.Value))
			{
				LogWarning("Missing animName!");
				Finish();
				return;
			}
			
			anim = go.GetComponent<Animator>();
			if (anim == null)
			{
				LogWarning("Missing animator component!");
				Finish();
				return;
			}
			
			// On success the action does not call Finish, so it stays running in its state.
			anim.SetTrigger(animName.Value);
		}
	}
}
