/*
 * Turns a joystick direction into on-screen arrow feedback. While a drag is flagged through
 * SetStartDrag, Show hides all four arrow objects and re-enables those matching the signs of the
 * direction's components.
 */
using UnityEngine;

public class StickBtnShow : ISimulateJoyShow{

    //始终是四个按钮,当摇杆拖动时,根据摇杆的方向显示出上下左右四个方向按钮中的一个方向上的按钮

                                            //  up
    private GameObject m_up;                // left + right
    private GameObject m_down;              // down
    private GameObject m_left;              //
    private GameObject m_right;             // 
    private bool m_isDrag;
    private Vector2 m_centerPos = new Vector2(0, 0);
    private Vector2 m_curPos = new Vector2(0, 0);
    private float m_radius   = 100;

    public void SetUI(GameObject up, GameObject down, GameObject left, GameObject right) { 
        m_up = up;
        m_down = down;
        m_left = left;
        m_right = right;
    }

    public void SetCenterPos(Vector3 pos) {
        // The Vector3 is converted to a Vector2, which drops its z.
        m_centerPos = pos;
    }
    public void SetRadius(float r) {
        m_radius = r;
    }
    public void SetCurPos(Vector2 pos) {

        m_curPos.x = pos.x;
        m_curPos.y = pos.y;
    }

    public void SetStartDrag(bool drag) {
        m_isDrag = drag;
    }

    public void Hide() { 
    }

    /// <summary>
    /// A diagonal such as (0.7, -0.2) lights both right and down. A zero vector, or no drag in
    /// progress, leaves all four hidden.
    /// </summary>
    public void Show(Vector2 dir){
        
        if(m_isDrag == false) {
            ClearBtnHighlight();

            return;
        }

        ClearBtnHighlight();
        HighLightBtn(dir);
    }

    void ClearBtnHighlight() {

        // Does nothing until SetUI has supplied all four objects.
        if (!HasGameObjects()) return;

        m_up.SetActive(false);
        m_down.SetActive(false);
        m_left.SetActive(false);
        m_right.SetActive(false);
    }

    void HighLightBtn(Vector2 dir) { 
    
        // Each axis is tested only by its sign, so even tiny components light a button.
        if(dir.x > 0)
        {
            m_right.SetActive(true);
        }

        if(dir.x < 0)
        {
            m_left.SetActive(true);
        }

        if(dir.y > 0)
        {
            m_up.SetActive(true);
        }

        if(dir.y < 0)
        {
            m_down.SetActive(true);
        }
    }

    private void SetSprite(GameObject go , string spriteName) { 
    
        UISprite sprite = go.GetComponent<UISprite>();

        if(sprite)
        {
            sprite.spriteName = spriteName;
        }
    
    }

    private bool HasGameObjects() { 
        return (m_up != null) && (m_down != null) && (m_left != null) && (m_right != null);
    }
}
