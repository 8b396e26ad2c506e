using UnityEngine;

/// <summary>
/// Movement script of a boss part or unit that a controller can point at a target, speed up or
/// halt.
/// </summary>
public interface IMoveControl
{
    GameObject target { get; set; }

    float speed { get; set; }

    bool stopMove { get; set; }
}
