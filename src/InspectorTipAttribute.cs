using System;

/// <summary>
/// Marks a serialized field with the hint text the editor shows beside it; the game itself never
/// reads it.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
public class InspectorTipAttribute : Attribute
{
    public readonly string tip;

    public InspectorTipAttribute(string tip)
    {
        this.tip = tip;
    }
}
