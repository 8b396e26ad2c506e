using UnityEngine;

/// <summary>
/// A virtual joystick read once per frame: Update returns the drag direction (zero when idle).
/// </summary>
public interface ISimulateJoy
{
    bool IsDraging();

    void SetJoyShow(ISimulateJoyShow joyShow);

    void SetScreenScale(float scale);

    void SetCenterPos(Vector3 pos);

    void SetRadius(float r);

    void SetNoResponseRange(float range);

    void Hide();

    Vector2 Update();
}
