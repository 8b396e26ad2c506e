// Stand-in for the NGUI-style UI library: UISpriteAnimation, a frame-by-frame sprite animation (nothing is drawn; it keeps whether it plays).
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    bool mActive = true;

    public bool isPlaying { get { return mActive; } }

    /// <summary>Restarts the animation from its first frame.</summary>
    public void Reset()
    {
        mActive = true;
    }
}
