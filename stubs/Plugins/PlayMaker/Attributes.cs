// Stand-in for PlayMaker's action attributes (HutongGames.PlayMaker): editor hints only, nothing reads them at run time.
using System;

namespace HutongGames.PlayMaker
{
    public enum ActionCategory
    {
        Physics,
        Time,
        Vector3
    }

    public enum UIHint
    {
        Variable
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionCategoryAttribute : Attribute
    {
        /// <summary>
        /// The category argument is discarded and no Category property is exposed here, unlike
        /// PlayMaker, whose attribute keeps the category it is given.
        /// </summary>
        public ActionCategoryAttribute(string category) { }

        public ActionCategoryAttribute(ActionCategory category) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RequiredFieldAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }
}
