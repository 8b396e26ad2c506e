// Stand-in for the NGUI-style UI library: RealTime, time that runs whatever Time.timeScale is.
using UnityEngine;

public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
