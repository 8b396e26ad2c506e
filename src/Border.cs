/*
 * Places four collider objects as the play-field walls and keeps the shared BorderArea grid in
 * step with them. SetMapSize or AdjustBorderManual lays out all four walls and resizes their
 * BoxColliders; SetMapSize also records the top and bottom z limits that SetVerticalArea clamps
 * against. SetBorderVertArea moves only the top and bottom walls around a grid row and pushes them
 * outward so they stay outside the main camera's orthographic view. When a clamp or correction
 * changes a requested value, the request is replayed on each Update. Every frame, the bottom and
 * top wall z values are copied into BorderArea.instance.
 */
using UnityEngine;

public class Border : MonoBehaviour {

	public GameObject m_GoLeft;
	public GameObject m_GoRight;
	public GameObject m_GoTop;
	public GameObject m_GoBottom;

    /// <summary>
    /// Z limits written only by SetMapSize; SetVerticalArea never lets the top wall pass m_topMaxZ
    /// or the bottom wall go below m_bottomMaxZ.
    /// </summary>
    private float m_bottomMaxZ;
    private float m_topMaxZ;

    /// <summary>
    /// The top and bottom z last requested from SetVerticalArea, replayed by Update while
    /// m_NeedUpdateBorder is set.
    /// </summary>
    private float m_CurrTopZ;       // 边界线栅格化的位置
    private float m_currBottomZ;
    private bool  m_NeedUpdateBorder = false;


	// Use this for initialization
	void Start () {
        // Start creates the shared instance, so code that reads BorderArea.instance before this
        // runs finds null.
        BorderArea.instance = new BorderArea();

        // The fixed x span of 27 units gives columns 9 units wide: -13.5, -4.5, 4.5, 13.5.
        BorderArea.instance.SetLeftRight(-13.5f, 13.5f);
	}
	
	// Update is called once per frame
	void Update () {
        // Replays the last request while the camera or grid correction moved a wall, so the walls
        // follow the camera as it moves.
        if (m_NeedUpdateBorder)
        {
            SetVerticalArea(m_CurrTopZ, m_currBottomZ);
        }

        // Bottom comes first to match SetTopBottom's parameter order.
        BorderArea.instance.SetTopBottom(m_GoBottom.transform.position.z, m_GoTop.transform.position.z);
	}

    public void SetMapSize(int rows, int cols)
    {
        float height = 1;

        if ( m_GoLeft && m_GoRight && m_GoTop && m_GoBottom)
        {
            // Half the map plus half of the 1-unit wall puts the wall's centre just past the last
            // row; for example, 20 rows give z = 10.5 and -10.5.
            float col = rows * 0.5f + 0.5f;

            Vector3 pos = new Vector3(0, 0, col);
            m_GoTop.transform.position = pos;
            m_topMaxZ = col;

            SetConlliderSize(m_GoTop, cols, height);

            pos.z = -pos.z;
            m_GoBottom.transform.position = pos;
            SetConlliderSize(m_GoBottom, cols, height);
            m_bottomMaxZ = m_topMaxZ * -1;

            // For example, 27 columns give side walls at x = ±14.
            float row = cols * 0.5f + 0.5f;

            pos.x = -row;
            pos.z = 0;
            m_GoLeft.transform.position = pos;
            SetConlliderSize(m_GoLeft, 1, rows);

            pos.x = -pos.x;
            m_GoRight.transform.position = pos;
            SetConlliderSize(m_GoRight, 1, rows);
        }
    }

    /// <summary>
    /// Only the x and z of the collider size are replaced and y is kept; an object without a
    /// BoxCollider is left unchanged.
    /// </summary>
    void SetConlliderSize(GameObject go, float width, float height)
    {
        BoxCollider collider = go.GetComponent<BoxCollider>();

        if (null == collider)
            return;

        Vector3 size = collider.size;

        size.x = width;
        size.z = height;
        collider.size = size;
    }

    // border position & size manual associated with specific battle fight
    // centerPos: end type bonus target point
    // width: half of map width
	public void AdjustBorderManual(Vector3 centerPos, float width, float height)
    {
        if (m_GoLeft && m_GoRight && m_GoTop && m_GoBottom)
        {
            // border line width default value is 1.
            float BorderLineWidth = 1;

            // The top and bottom walls sit half a unit beyond height from centerPos.z, and x stays
            // 0. For example, centerPos.z = 5 and height = 8 put the top at 13.5 and the bottom at
            // -3.5.
            Vector3 pos = new Vector3(0, 0, centerPos.z + height + 0.5f);
            m_GoTop.transform.position = pos;
            SetConlliderSize(m_GoTop, width * 2, BorderLineWidth);
            pos.z = centerPos.z - height - 0.5f;
            m_GoBottom.transform.position = pos;
            SetConlliderSize(m_GoBottom, width * 2, BorderLineWidth);

            pos.x = width + 0.5f;
            pos.z = centerPos.z; 
            m_GoLeft.transform.position = pos;
            SetConlliderSize(m_GoLeft, BorderLineWidth, height * 2);

            pos.x = -pos.x;
            m_GoRight.transform.position = pos;
            SetConlliderSize(m_GoRight, BorderLineWidth, height * 2);
        }
    }

    public void SetBorderVertArea(COMMON.GRIDPOS pos, float range = 10.0f)
    {
        float row = pos.Row;
        Vector3 position = Vector3.zero;
        // Converts the row to z the same way SetMapSize does: row 20 gives 10.5, so the default
        // range of 10 asks for a top at 20.5 and a bottom at 0.5.
        position.z = (float)row * 0.5f + 0.5f;
        SetVerticalArea(position, range);
    }

    void SetVerticalArea(float topZValue, float bottomZValue)
    {
        // initialize border leave update state
        m_NeedUpdateBorder = false;
        m_CurrTopZ = topZValue;
        m_currBottomZ = bottomZValue;

        // get main camera pos & view height
        GameObject go = GameObject.Find("Main Camera");

        float camView = go.transform.position.z;
        float camViewHeight = 0.0f;

        if (go)
        {
            // The visible z band is camView ± camViewHeight, because orthographicSize is half the
            // view height.
            camView = go.camera.transform.position.z;
            camViewHeight = go.camera.orthographicSize;
        }
        // top border out of range filter
        #region top border filter
        if (topZValue > m_topMaxZ)
        {
            topZValue = m_topMaxZ;
        }

        // top border align with main camera view
        if (topZValue < camView + camViewHeight)
        {
            // A top wall inside the view is pushed to its upper edge, and the flag makes Update
            // retry; for example, camera z 5 and size 8 give a top of at least 13.
            topZValue = camView + camViewHeight;
            m_NeedUpdateBorder = true;
        }
        #endregion

        // set new top position
        Vector3 pos = m_GoTop.transform.position;
        pos.z = topZValue;
        m_GoTop.transform.position = pos;

        // bottom border out of range filter
        #region bottom border filter
        if (bottomZValue < m_bottomMaxZ)
        {
            bottomZValue = m_bottomMaxZ;
        }
        // bottom border align with main camera view
        if (bottomZValue > camView - camViewHeight)
        {
            bottomZValue = camView - camViewHeight;
            m_NeedUpdateBorder = true;
        }

        //if we use fight mode,must floor up
        bottomZValue = Mathf.Ceil(bottomZValue) - 0.5f;

        float Z = Common.GetBottomTankPosZ(bottomZValue);

        // correct bottom point, align with grid pos
        pos.z = bottomZValue;

        // set bottom
        if (pos.z != Z)
        {
            // If Common.GetBottomTankPosZ returns a different z, the wall takes that value,
            // snapped the same way, and the request is retried on the next Update.
            pos.z = Mathf.Ceil(Z) - 0.5f;
            m_NeedUpdateBorder = true;
        }
        #endregion

        // set new bottom position
        m_GoBottom.transform.position = pos;
    }

    void SetVerticalArea(Vector3 pos, float range = 10.0f)
    {
        // For example, pos.z 10.5 with range 10 asks for a top at 20.5 and a bottom at 0.5.
        SetVerticalArea(pos.z + range, pos.z - range);
    }
}
