// Stand-in for the NGUI-style UI library: UIScrollView, moves its content (its own transform) against its panel's clip offset; onDragToEnd is a local addition.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    /// <summary>Local addition: called when the player drags the content to its end.</summary>
    public OnDragNotification onDragToEnd;

    UIPanel mPanel;
    bool mStartKept;
    Vector3 mStartPosition;
    Vector2 mStartClipOffset;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    /// <summary>The start is where the content was when it was first scrolled or reset.</summary>
    void KeepStart()
    {
        if (mStartKept) return;
        mStartKept = true;
        mStartPosition = transform.localPosition;
        if (panel != null) mStartClipOffset = panel.clipOffset;
    }

    /// <summary>Moves the content by the offset; the clip region moves the other way, so the view scrolls.</summary>
    public void MoveRelative(Vector3 relative)
    {
        KeepStart();
        transform.localPosition = transform.localPosition + relative;
        if (panel != null)
        {
            Vector2 co = panel.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            panel.clipOffset = co;
        }
    }

    /// <summary>Back to where the content started.</summary>
    public void ResetPosition()
    {
        KeepStart();
        transform.localPosition = mStartPosition;
        if (panel != null) panel.clipOffset = mStartClipOffset;
    }

    /// <summary>
    /// Scrolls to a fraction (0..1) of the content on each axis. The content's size is not known (nothing
    /// is laid out for drawing), so only 0,0, the start, moves the content.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        if (x == 0f && y == 0f) ResetPosition();
    }
}
