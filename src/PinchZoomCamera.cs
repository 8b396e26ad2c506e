/*
 * Pans an orthographic camera sideways with a one-finger drag and moves two background layers by
 * fractions of the camera's motion to give parallax. The target x is kept in m_CameraPos.
 * RefreshPosition clamps that target so the visible width stays inside ±m_WidthLimit, shifts both
 * backgrounds by the clamped step, and then moves the camera. MoveBy pans by a given offset
 * through the same path.
 */
using UnityEngine;

public class PinchZoomCamera : MonoBehaviour
{
    public Transform Background1;       //背景1
    public Transform Background2;       //背景2
    private Vector3 m_CameraPos;        //摄像机坐标
    private float m_CameraSize;         //摄像机3D大小
    public float xMoveSpeed = 5;      //横向移动的速度.
    public float MoveSpeed1 = 0.2f;     //背景1的移动速度
    public float MoveSpeed2 = 0.45f;    //背景2的移动速度
    private float m_zMinLimit = 2.0f;      //最小缩放比例
    private float m_zMaxLimit = 5.0f;      //最大化放比例
    private float m_WidthLimit = 14.5f;

    private string scrollAxisName = "Mouse ScrollWheel";
    // Use this for initialization
    void Start () 
    {
        m_CameraPos = this.transform.position;
        m_CameraSize = camera.orthographicSize;
    }
	
    // Update is called once per frame
    void Update() 
    {
        if (this.ProcessDragMove())
        {
            RefreshPosition();
        }
    }

    /// <summary>
    /// 镜头偏移
    /// </summary>
    public void MoveBy(float offsetX)
    {
        m_CameraPos = this.transform.position;
        m_CameraPos.x += offsetX;
        RefreshPosition();
    }

    private void RefreshPosition()
    {
        AdjustCameraPos();
        
        // The backgrounds move by the clamped step only, so they stop with the camera at the
        // edges; MoveSpeed2 at 0.45 against 0.2 makes layer two move 2.25 times as far as layer
        // one.
        Vector3 move = m_CameraPos - this.transform.position;

        Background1.position = Background1.position + move * MoveSpeed1;
        Background2.position = Background2.position + move * MoveSpeed2;

        this.transform.position = m_CameraPos;
    } 

    /// <summary>
    /// 镜头横向平移操作.
    /// </summary>
    /// <returns></returns>
    private bool ProcessDragMove()
    {
        bool moveFlag = false;

        //手机平台和pc平台拿的值不一样.
        if (Input.touchCount == 1)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Moved)
            {
                moveFlag = true;
            }
        }

        //当镜头移动时候.
        if (moveFlag)
        {
            // The step comes from the "Mouse X" axis and moves the camera against its sign; e.g.
            // axis 1 with xMoveSpeed 5 gives 5 × 0.02 = 0.1 units left.
            m_CameraPos.x -= Input.GetAxis("Mouse X") * xMoveSpeed * 0.02f;
            return true;
        }
        return false;
    }
    
    private bool IsEnlarge(Vector2 op1, Vector2 op2, Vector2 np1, Vector2 np2)
    {
        float oDistance = Vector2.Distance(op1, op2);
        float nDistance = Vector2.Distance(np1, np2);
        return oDistance < nDistance;
    }

    private void AdjustCameraPos()
    {
        float value = camera.orthographicSize;
        // w is half the visible width because orthographicSize is half the height; with size 5 on
        // a 16:9 screen w is about 8.9, so with limit 14.5 x is kept between about -5.6 and 5.6.
        float w = (float)Screen.width / (float)Screen.height * value;
        if (m_CameraPos.x - w < -m_WidthLimit)
            m_CameraPos.x = -m_WidthLimit + w;
        if (m_CameraPos.x + w > m_WidthLimit)
            m_CameraPos.x = m_WidthLimit - w;
    }
}
