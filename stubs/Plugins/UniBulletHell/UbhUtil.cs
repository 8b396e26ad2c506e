// Stand-in for the Uni Bullet Hell asset's angle helpers (UbhUtil), in the X-Y plane the bullets turn in.
using UnityEngine;

public static class UbhUtil
{
    /// <summary>Angle in degrees (0 to 360, counter-clockwise from +X) from <paramref name="self"/> to <paramref name="target"/>.</summary>
    public static float GetZangleFromTransformPosition(Transform self, Transform target)
    {
        Vector3 d = target.position - self.position;
        return GetZeroTo360Angle(Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg);
    }

    public static float GetZeroTo360Angle(float angle)
    {
        angle %= 360f;
        if (angle < 0f)
        {
            angle += 360f;
        }
        return angle;
    }
}
