// Stand-in for PlayMaker's variable holders (FsmInt, FsmFloat, FsmBool, ... of HutongGames.PlayMaker).
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class NamedVariable
    {
        public string Name { get; set; }

        public bool UseVariable { get; set; }
    }

    public class FsmInt : NamedVariable
    {
        public int Value { get; set; }
    }

    public class FsmFloat : NamedVariable
    {
        public float Value { get; set; }

        public static implicit operator FsmFloat(float value) => new FsmFloat { Value = value };
    }

    public class FsmBool : NamedVariable
    {
        public bool Value { get; set; }
    }

    public class FsmString : NamedVariable
    {
        public string Value { get; set; }
    }

    public class FsmVector3 : NamedVariable
    {
        public Vector3 Value { get; set; }
    }

    public class FsmGameObject : NamedVariable
    {
        public GameObject Value { get; set; }
    }

    public class FsmObject : NamedVariable
    {
        private UnityEngine.Object value;

        public UnityEngine.Object Value
        {
            get => value;
            set
            {
                this.value = value;
                if (value != null)
                {
                    ObjectType = value.GetType();
                }
            }
        }

        /// <summary>The declared type of the object; follows the value when one is set.</summary>
        public Type ObjectType { get; set; } = typeof(UnityEngine.Object);
    }

    public enum OwnerDefaultOption
    {
        UseOwner,
        SpecifyGameObject
    }

    /// <summary>The owner's GameObject, or the one in <see cref="GameObject"/> when SpecifyGameObject.</summary>
    public class FsmOwnerDefault
    {
        public OwnerDefaultOption OwnerOption { get; set; }

        public FsmGameObject GameObject { get; set; } = new FsmGameObject();
    }

    /// <summary>An event by name; <see cref="Fsm.Event(FsmEvent)"/> looks its name up in the transitions.</summary>
    public class FsmEvent
    {
        public FsmEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class FsmTime
    {
        public static float RealtimeSinceStartup => Time.realtimeSinceStartup;
    }
}
