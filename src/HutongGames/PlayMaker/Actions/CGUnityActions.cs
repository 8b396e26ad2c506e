/*
 * Five PlayMaker state actions: one scales a vector by frame time, one turns a direction toward a
 * target, one holds a state for a set time, one wakes every rigidbody in the scene, and one wakes
 * a single object's rigidbody. Each derives from FsmStateAction. Reset sets the editor defaults,
 * and OnEnter runs once when the state is entered. OnUpdate then runs each frame until Finish is
 * called.
 */
using System;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Vector3)]
	[Tooltip("Multiplies a Vector3 variable by Time.deltaTime. Useful for frame rate independent motion.")]
	public class Vector3PerSecond : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmVector3 vector3Variable;
		/// <summary>
		/// When true, Finish is skipped in OnEnter, so OnUpdate keeps scaling the variable every
		/// frame.
		/// </summary>
		public bool everyFrame;

		public override void Reset()
		{
			this.vector3Variable = null;
			this.everyFrame = false;
		}

		public override void OnEnter()
		{
			// The scaled result is written back, so with everyFrame the scaling compounds. For
			// example, (10,0,0) at a deltaTime of 0.02 becomes (0.2,0,0), then (0.004,0,0) on the
			// next frame.
			this.vector3Variable.Value = this.vector3Variable.Value * global::UnityEngine.Time.deltaTime;
			if (!this.everyFrame)
			{
				base.Finish();
			}
		}

		public override void OnUpdate()
		{
			this.vector3Variable.Value = this.vector3Variable.Value * global::UnityEngine.Time.deltaTime;
		}
	}
}

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Vector3)]
	[Tooltip("Rotates a Vector3 direction from Current towards Target.")]
	public class Vector3RotateTowards : FsmStateAction
	{
		[RequiredField]
		public FsmVector3 currentDirection;
		[RequiredField]
		public FsmVector3 targetDirection;
		[RequiredField]
		[Tooltip("Rotation speed in degrees per second")]
		public FsmFloat rotateSpeed;
		[RequiredField]
		[Tooltip("Max Magnitude per second")]
		public FsmFloat maxMagnitude;
		
		
		public override void Reset()
		{
			// UseVariable makes both directions default to FSM variables rather than constant
			// values.
			this.currentDirection = new FsmVector3
			{
				UseVariable = true
			};
			this.targetDirection = new FsmVector3
			{
				UseVariable = true
			};
			// The floats convert implicitly to FsmFloat constants.
			this.rotateSpeed = 360f;
			this.maxMagnitude = 1f;
		}

		/// <summary>
		/// There is no OnEnter and Finish is never called, so the rotation runs every frame while
		/// the state is active. The magnitude limit is passed to RotateTowards as given on each
		/// call.
		/// </summary>
		public override void OnUpdate()
		{
			// Mathf.Deg2Rad converts degrees to radians, which RotateTowards expects. For example,
			// 360 deg/s at a deltaTime of 0.02 turns at most about 0.126 rad this frame.
			this.currentDirection.Value = global::UnityEngine.Vector3.RotateTowards(this.currentDirection.Value, this.targetDirection.Value, this.rotateSpeed.Value * global::UnityEngine.Mathf.Deg2Rad * global::UnityEngine.Time.deltaTime, this.maxMagnitude.Value);
		}
	}
}

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Time)]
	[Tooltip("Delays a State from finishing by the specified time. NOTE: Other actions continue, but FINISHED can't happen before Time.")]
	public class Wait : FsmStateAction
	{
		[RequiredField]
		public FsmFloat time;
		public FsmEvent finishEvent;
		public bool realTime;
		/// <summary>
		/// This is read only in realTime mode, but OnEnter sets it in every case.
		/// </summary>
		private float startTime;
		private float timer;
		
		public override void Reset()
		{
			this.time = 1f;
			this.finishEvent = null;
			this.realTime = false;
		}

		public override void OnEnter()
		{
			// A zero or negative time fires finishEvent and finishes at once, without waiting a
			// frame.
			if (this.time.Value <= 0f)
			{
				base.Fsm.Event(this.finishEvent);
				base.Finish();
			}
			else
			{
				this.startTime = FsmTime.RealtimeSinceStartup;
				this.timer = 0f;
			}
		}

		public override void OnUpdate()
		{
			if (this.realTime)
			{
				// In realTime mode the elapsed time is measured from the clock, so it ignores
				// Time.timeScale.
				this.timer = FsmTime.RealtimeSinceStartup - this.startTime;
			}
			else
			{
				// Otherwise scaled frame time accumulates. For example, a time of 1 at a deltaTime
				// of 0.02 finishes after 50 updates.
				this.timer += global::UnityEngine.Time.deltaTime;
			}
			if (this.timer >= this.time.Value)
			{
				// The state is marked finished first, and then the event is sent only if one is
				// set.
				base.Finish();
				if (this.finishEvent != null)
				{
					base.Fsm.Event(this.finishEvent);
				}
			}
		}
	}
}

namespace HutongGames.PlayMaker.Actions

{	[ActionCategory(ActionCategory.Physics)]
	[Tooltip("Rigid bodies start sleeping when they come to rest. This action wakes up all rigid bodies in the scene. E.g., if you Set Gravity and want objects at rest to respond.")]
	public class WakeAllRigidBodies : FsmStateAction
	{
		public bool everyFrame;
		private global::UnityEngine.Rigidbody[] bodies;

		public override void Reset()
		{
			this.everyFrame = false;
		}

		public override void OnEnter()
		{
			this.bodies = global::UnityEngine.Object.FindObjectsOfType(typeof(global::UnityEngine.Rigidbody)) as global::UnityEngine.Rigidbody[];
			this.DoWakeAll();
			if (!this.everyFrame)
			{
				base.Finish();
			}
		}

		public override void OnUpdate()
		{
			this.DoWakeAll();
		}

		private void DoWakeAll()
		{
			// The body list is fetched again on every call, so bodies created after OnEnter are
			// also woken when everyFrame is set.
			this.bodies = (global::UnityEngine.Object.FindObjectsOfType(typeof(global::UnityEngine.Rigidbody)) as global::UnityEngine.Rigidbody[]);
			// The null check skips waking when the `as` cast yields no Rigidbody array.
			if (this.bodies != null)
			{
				foreach (global::UnityEngine.Rigidbody rigidbody in this.bodies)
				{
					rigidbody.WakeUp();
				}
			}
		}
	}
}

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Physics)]
	[Tooltip("Forces a Game Object's Rigid Body to wake up.")]
	public class WakeUp : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(global::UnityEngine.Rigidbody))]
		public FsmOwnerDefault gameObject;

		public override void Reset()
		{
			this.gameObject = null;
		}

		public override void OnEnter()
		{
			this.DoWakeUp();
			base.Finish();
		}

		private void DoWakeUp()
		{
			// Uses the FSM's owner or the configured object, depending on OwnerOption. It does
			// nothing if that object or its rigidbody is null.
			global::UnityEngine.GameObject gameObject = (this.gameObject.OwnerOption == OwnerDefaultOption.UseOwner) ? base.Owner : this.gameObject.GameObject.Value;
			if (gameObject != null)
			{
				if (gameObject.rigidbody != null)
				{
					gameObject.rigidbody.WakeUp();
				}
			}
		}
	}
}
