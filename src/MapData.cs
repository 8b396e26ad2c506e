/*
 * Keeps one GameObject slot per map cell in a row-major array and answers grid questions about it:
 * random free cells and 2-by-2 blocks, free-cell counts, grid-stepped line and ray casts, spawn
 * spots, and walkability. Awake sets the static Instance and sizes the array from
 * COMMON.MapHelper. Start then fetches the battle field control that tank checks rely on, so
 * FindSpawnPosAround, Raycast and RaycastAll must run after Start. Cells are filled through
 * SetGameObject2Grid and emptied through ClearMapObject. In the cast methods a world point maps to
 * col = cols/2 + x and row = rows/2 - z, so rows grow toward negative z. GetFreePos also records
 * each index it returns in m_arrPosList, and nothing in this class removes those entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Holds the grid of objects placed on the battle map in the main world
public class MapData : MonoBehaviour
{
    // Constants
    private const string  m_MapRootName = "MapDataRoot";

    // static pointer to the created instance of map data
    public static MapData Instance;

    public string            MapName;   
    public bool              DrawGrid = false;

    // Runtime data
    private GameObject[]     m_ArrObj;              // row-major array for storing all the objects in map

    /// <summary>
    /// Parent transform for tiles instantiated by loadPerfab. Awake finds it by the name in
    /// m_MapRootName or creates it at the origin.
    /// </summary>
    [HideInInspector]
    public GameObject        GoMapRoot;

    /// <summary>
    /// Found in Start with FindObjectOfType, so it stays null when the scene has no HomeBase.
    /// </summary>
    [HideInInspector]
    public HomeBase          Home;

    /// <summary>
    /// Set only in Start. FindSpawnPosAround, Raycast and RaycastAll call it directly, so they need
    /// Start to have run first.
    /// </summary>
    BattleFieldControl       _bfc = null;

    // A helper for getting rid of duplicated position 
    ArrayList   m_arrPosList = new ArrayList();

    /// <summary>
    /// One entry of RaycastAll's result: the object hit, or a null go for the final off-map marker,
    /// plus the cell and the signed step distance.
    /// </summary>
    public struct MapRaycastHit
    {
        public GameObject go;
        public Collider collider;
        /// <summary>
        /// Number of cells stepped from the start cell, multiplied by the ±1 step direction, so its
        /// sign shows which way the ray went.
        /// </summary>
        public float distance;
        public COMMON.GRIDPOS grid;
    }

    /// <summary>
    /// Set in LoadMap. They fall back to 30 columns by 20 rows when the map helper reports a
    /// non-positive size.
    /// </summary>
    private int       m_MapCols = 0 ,  m_MapRows = 0;             // dimension of map in columne and row
    private int[,]    m_MapGridData = null;        // map stored as a 2-dimensional array

    /// <summary>
    /// Clamps a row/column range into a half-open box [min, max) that holds at least one cell,
    /// ready for Random.Range(int, int), whose upper bound is exclusive. The lowest allowed row is
    /// 1 while the lowest column is 0. Example with 20 rows: minRow -3, maxRow 2 becomes 1..2.
    /// minRow 25, maxRow 30 becomes 19..20.
    /// </summary>
    private void ValidateFreePosInput(ref int minRow, ref int maxRow, ref int minCol, ref int maxCol)
    {
        // Get the border
        minRow = minRow > 0 ? minRow : 1;
        minRow = (minRow < m_MapRows) ? minRow : (m_MapRows - 1);

        // An empty or inverted range is widened to the single cell at minRow.
        maxRow = maxRow > minRow ? maxRow : (minRow + 1);
        maxRow = maxRow <= m_MapRows ? maxRow : m_MapRows;

        minCol = minCol >= 0 ? minCol : 0;
        minCol = (minCol < m_MapCols) ? minCol : (m_MapCols - 1);

        maxCol = maxCol > minCol ? maxCol : (minCol + 1);
        maxCol = maxCol <= m_MapCols ? maxCol : m_MapCols;
    }

    /// <summary>
    /// Draws random cells from the outer box until one is empty in m_ArrObj and is not in
    /// m_arrPosList. It then records that index and returns the cell's world position. When widthIn
    /// and heightIn are both positive, a centred inner rectangle of that size is skipped. A map
    /// with no size returns the zero vector.
    /// </summary>
    public Vector3 GetFreePos(int minRowOut, int maxRowOut, int minColOut, int maxColOut, int widthIn = 0, int heightIn = 0)
    {
        Vector3 result = new Vector3(0.0f, 0.0f, 0.0f);

        if (m_MapCols <= 0 || m_MapRows <= 0)
        {
            return result;
        }

        widthIn = widthIn < 0 ? 0 : widthIn;
        heightIn = heightIn < 0 ? 0 : heightIn;

        ValidateFreePosInput(ref minRowOut, ref maxRowOut, ref minColOut, ref maxColOut);

        // The inner exclusion needs both sizes positive; a zero in either one turns it off.
        bool excludeInArea = widthIn > 0 && heightIn > 0;

        // Centres the inner box on the outer one. Example: outer rows 5..15 with heightIn 4 gives
        // minRowIn (15+5-4)/2 = 8 and maxRowIn 12. The strict comparisons below then reject rows 9
        // to 11.
        int minRowIn = (maxRowOut + minRowOut - heightIn) / 2;
        int maxRowIn = (maxRowOut + minRowOut + heightIn) / 2;

        int minColIn = (maxColOut + minColOut - widthIn) / 2;
        int maxColIn = (maxColOut + minColOut + widthIn) / 2;

        while (true)
        {
            int randRow = UnityEngine.Random.Range(minRowOut, maxRowOut);
            int randCol = UnityEngine.Random.Range(minColOut, maxColOut);

            if (excludeInArea && randRow > minRowIn && randRow < maxRowIn && randCol > minColIn && randCol < maxColIn)
            {
                continue;
            }

            // Row-major index, the same layout used by every lookup in this class.
            int index = randRow * m_MapCols + randCol;

            if (m_ArrObj[index] != null)
            {
                continue;
            }
            else
            {
                // Linear scan over all indices handed out before. The ArrayList holds boxed ints,
                // so each entry is unboxed with an (int) cast.
                bool has = false;
                for (int i = 0; i < m_arrPosList.Count; i++)
                {
                    if (index == (int)m_arrPosList[i])
                    {
                        has = true;
                        break;
                    }
                }

                if (has)
                    continue;

                result = COMMON.MapHelper.Grid2World(randRow, randCol, m_MapRows, m_MapCols);
                // Remembering the index keeps later calls from returning this cell again, even
                // while it is still empty.
                m_arrPosList.Add(index);
                break;
            }
        }

        return result;
    }

    // Draw the given grid range as debug lines
    private void DrawRange(int minRow, int maxRow, int minCol, int maxCol)
    {
        // A random colour per call keeps successive ranges apart. Each line lasts 5 seconds, and
        // depthTest false draws it over geometry.
        Color c = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value);
        // The four corners are taken in order around the rectangle, so the four lines close it.
        Vector3 pos1 = COMMON.MapHelper.Grid2World(minRow, minCol, m_MapRows, m_MapCols);
        Vector3 pos2 = COMMON.MapHelper.Grid2World(minRow, maxCol, m_MapRows, m_MapCols);
        Vector3 pos3 = COMMON.MapHelper.Grid2World(maxRow, maxCol, m_MapRows, m_MapCols);
        Vector3 pos4 = COMMON.MapHelper.Grid2World(maxRow, minCol, m_MapRows, m_MapCols);
        Debug.DrawLine(pos1, pos2, c, 5, false);
        Debug.DrawLine(pos2, pos3, c, 5, false);
        Debug.DrawLine(pos3, pos4, c, 5, false);
        Debug.DrawLine(pos4, pos1, c, 5, false);
    }

    /// <summary>
    /// Builds a square of radius gridRangeMax around the cell under pos and hands it to GetFreePos,
    /// which excludes a centre square of side 2*gridRangeMin. Example: cell (10,10) with min 1 and
    /// max 3 gives outer rows and cols 7..13, inner bounds 9..11, so row 10 and col 10 together are
    /// skipped. The zero default for gridRangeMin turns the exclusion off.
    /// </summary>
    public Vector3 GetFreePosOnRange(Vector3 pos, int gridRangeMin = 0, int gridRangeMax = 3)
    {
        COMMON.GRIDPOS pGrid = COMMON.MapHelper.World2Grid(pos, m_MapRows, m_MapCols);

        return GetFreePos(
            pGrid.Row - gridRangeMax,
            pGrid.Row + gridRangeMax,
            pGrid.Col - gridRangeMax,
            pGrid.Col + gridRangeMax,
            gridRangeMin * 2,
            gridRangeMin * 2);
    }

    /// <summary>
    /// Collects iNeedPosNum random 2-by-2 blocks whose four cells are empty and appends each
    /// block's centre to vecPosList. It returns the number added. Only the top-left index is
    /// deduplicated, so two returned blocks can share cells. Nothing is written to m_ArrObj or
    /// m_arrPosList. A non-positive request or an unsized map returns 0 and leaves the list alone.
    /// </summary>
    public int GetFreePosByNum(int iNeedPosNum, ref System.Collections.Generic.List<Vector3> vecPosList, int minRow, int maxRow, int minCol, int maxCol)
    {
        if (iNeedPosNum <= 0 || m_MapCols <= 0 || m_MapRows <= 0)
        {
            return 0;
        }

        ValidateFreePosInput(ref minRow, ref maxRow, ref minCol, ref maxCol);
        // A block's first row and column leave room for its second one.
        minRow = Mathf.Min(minRow, m_MapRows - 2);
        minCol = Mathf.Min(minCol, m_MapCols - 2);

        ArrayList arrTempPosList = new ArrayList();

        while (true)
        {
            //Get the index of x and y randomly
            int randRow = UnityEngine.Random.Range(minRow, maxRow - 1);
            // With the upper bound maxCol - 1 exclusive, the top-left column is at most maxCol -
            // 2, so the block's second column stays inside the range. Example: 30 columns gives
            // randCol ≤ 28 and a right column ≤ 29.
            int randCol = UnityEngine.Random.Range(minCol, maxCol - 1);

            int index = randRow * m_MapCols + randCol;

            bool has = false;
            for (int i = 0; i < arrTempPosList.Count; i++)
            {
                if (index == (int)arrTempPosList[i])
                {
                    has = true;
                    break;
                }
            }

            if (has)
                continue;

            // The four cells are top-left, the cell below, the cell to the right, and the diagonal
            // cell.
            int index1 = randRow * m_MapCols + randCol;
            int index2 = (randRow + 1) * m_MapCols + randCol;
            int index3 = randRow * m_MapCols + randCol + 1;
            int index4 = (randRow + 1) * m_MapCols + randCol + 1;
            if (m_ArrObj[index1] != null || m_ArrObj[index2] != null || m_ArrObj[index3] != null || m_ArrObj[index4] != null)
            {
                continue;
            }
            else
            {
                Vector3 curPos = COMMON.MapHelper.Grid2World(randRow, randCol, m_MapRows, m_MapCols);
                // Shifts half a cell toward the next column (+x) and the next row (-z), landing on
                // the point the four cells share.
                curPos.x += 0.5f;
                curPos.z -= 0.5f;
                arrTempPosList.Add(index);
                vecPosList.Add(curPos);
                if (arrTempPosList.Count >= iNeedPosNum)
                {
                    break;
                }
            }
        }

        return arrTempPosList.Count;
    }

    /// <summary>
    /// Picks a random 2-by-2 empty block anywhere on the map, with its top-left cell in rows
    /// 0..rows-2 and cols 0..cols-2. It returns the block's centre. Unlike GetFreePosByNum it
    /// neither records nor deduplicates results. An unsized map returns the zero vector.
    /// </summary>
    public Vector3 GetTankSpawnPos()
    {
        Vector3 result = new Vector3(0.0f, 0.0f, 0.0f);

        if (m_MapCols <= 0 || m_MapRows <= 0)
        {
            return result;
        }

        while (true)
        {
            int randRow = UnityEngine.Random.Range(0, m_MapRows - 1);
            int randCol = UnityEngine.Random.Range(0, m_MapCols - 1);

            int index1 = randRow * m_MapCols + randCol;
            int index2 = (randRow + 1) * m_MapCols + randCol;
            int index3 = randRow * m_MapCols + randCol + 1;
            int index4 = (randRow + 1) * m_MapCols + randCol + 1;
            if (m_ArrObj[index1] != null || m_ArrObj[index2] != null || m_ArrObj[index3] != null || m_ArrObj[index4] != null)
            {
                continue;
            }
            else
            {
                result = COMMON.MapHelper.Grid2World(randRow, randCol, m_MapRows, m_MapCols);
                result.x += 0.5f;
                result.z -= 0.5f;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Counts empty cells in the range after ValidateFreePosInput clamps it. Because that clamp
    /// lifts minRow to at least 1, row 0 is never counted.
    /// </summary>
    public int GetFreePosNum(int minRow, int maxRow, int minCol, int maxCol)
    {
        int count = 0;
        ValidateFreePosInput(ref minRow, ref maxRow, ref minCol, ref maxCol);

        for (int i = minRow; i < maxRow; i++)
        {
            for (int j = minCol; j < maxCol; j++)
            {
                int index = i * m_MapCols + j;
                if (m_ArrObj[index] == null)
                {
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Whole-map count. Row 0 is still excluded by the clamp in the ranged overload.
    /// </summary>
    public int GetFreePosNum()
    {
        return GetFreePosNum(0, m_MapRows, 0, m_MapCols);
    }

    /// <summary>
    /// With isBuffRandPos false, CenterPos comes back unchanged. Otherwise it tries up to three
    /// squares of radius r, r+1 and r+2 around the centre cell, and picks a free cell via
    /// GetFreePos from the first square that has one. Example: radius 1 at cell (5,5) checks rows
    /// and cols 4..7, a 3-by-3 square. A random request with a non-positive radius, or three full
    /// squares, gives Vector3.zero.
    /// </summary>
    public Vector3 GetDropPos(Vector3 CenterPos, bool isBuffRandPos, int dropRadius)
    {
        if (isBuffRandPos)
        {
            if (dropRadius > 0)
            {
                COMMON.GRIDPOS grid = GetGridWithPos(CenterPos.x, CenterPos.z);
                int iRadius = dropRadius;
                const int nMaxTryTimes = 3;
                for (int i = 0; i < nMaxTryTimes; ++i)
                {
                    int minRow = grid.Row - iRadius;
                    int maxRow = grid.Row + iRadius + 1;
                    int minCol = grid.Col - iRadius;
                    int maxCol = grid.Col + iRadius + 1;

                    int nFreePosNum = GetFreePosNum(minRow, maxRow, minCol, maxCol);
                    if (nFreePosNum > 0)
                    {
                        return GetFreePos(minRow, maxRow, minCol, maxCol, 0, 0);
                    }
                    else
                    {
                        iRadius++;
                    }
                }
            }
        }
        else
        {
            return CenterPos;
        }

        return Vector3.zero;
    }
	
	/// <summary>
	/// Returns pos itself when no tank is there and the 2-by-2 block with pos's cell at top-left is
	/// empty. Otherwise it tries the four diagonal neighbours in order: up-left, up-right,
	/// down-left, down-right. Each one is skipped if it lies in excludeArea, has a tank, or its
	/// 2-by-2 block is not empty. Vector3.zero means nothing fitted.
	/// </summary>
	public Vector3 FindSpawnPosAround(Vector3 pos, Bounds excludeArea)
	{
		COMMON.GRIDPOS startGrid;
		int gridIndex = 0;
		
		if (!_bfc.IsTankOccupied(pos, 0))
		{
			startGrid = COMMON.MapHelper.World2Grid(pos, m_MapRows, m_MapCols);
			gridIndex = startGrid.Row * m_MapCols + startGrid.Col;
			// The column and row bounds checks make a block at the right or bottom edge count as
			// not free.
			if (m_ArrObj[gridIndex] == null && (startGrid.Col + 1) < m_MapCols)
			{
				gridIndex = startGrid.Row * m_MapCols + (startGrid.Col + 1);
				if (m_ArrObj[gridIndex] == null && (startGrid.Row + 1) < m_MapRows)
				{
					gridIndex = (startGrid.Row + 1) * m_MapCols + (startGrid.Col + 1);
					if (m_ArrObj[gridIndex] == null)
					{
						gridIndex = (startGrid.Row + 1) * m_MapCols + startGrid.Col;
						if (m_ArrObj[gridIndex] == null)
						{
							return pos;
						}
					}
				}
			}
		}
		
		COMMON.GRIDPOS startGrid2 = COMMON.MapHelper.World2Grid(pos, m_MapRows, m_MapCols);
		// Starts one row and one column up-left of pos's cell. Example: cell (5,5) gives
		// candidates (4,4), (4,6), (6,4), (6,6) with world points (x-1,z+1), (x+1,z+1), (x-1,z-1),
		// (x+1,z-1).
		startGrid2.Row -= 1;
		startGrid2.Col -= 1;
		for (int i = 0; i < 3; ++i)
		{
			startGrid.Row = startGrid2.Row + i;
			
			for (int j = 0; j < 3; ++j)
			{
				// Skipping the middle row and column leaves only the four corners of the 3-by-3
				// ring.
				if (i == 1 || j == 1)
					continue;
				
				startGrid.Col = startGrid2.Col + j;
				// An off-map corner leaves the inner loop, so the other corner of that row is not
				// tried.
				if (!IsValidGrid(startGrid))
					break;
				
				Vector3 testPos = new Vector3(pos.x - 1 + j, pos.y, pos.z + 1 - i);
				if (excludeArea.Contains(testPos))
					continue;

				if (_bfc.IsTankOccupied(testPos, 0))
				{
					continue;
				}
				
				gridIndex = startGrid.Row * m_MapCols + startGrid.Col;
				if (m_ArrObj[gridIndex] == null && (startGrid.Col + 1) < m_MapCols)
				{
					gridIndex = startGrid.Row * m_MapCols + (startGrid.Col + 1);
					if (m_ArrObj[gridIndex] == null && (startGrid.Row + 1) < m_MapRows)
					{
						gridIndex = (startGrid.Row + 1) * m_MapCols + (startGrid.Col + 1);
						if (m_ArrObj[gridIndex] == null)
						{
							gridIndex = (startGrid.Row + 1) * m_MapCols + startGrid.Col;
							if (m_ArrObj[gridIndex] == null)
							{
								return testPos;
							}
						}
					}
				}
			}
		}
		return Vector3.zero;
	}

    // Awake is called first
	void Awake()
	{
        if (PointsSystem.instance == null) return;
        if(PointsSystem.instance.IsInEndlessTower())  //无尽塔不需要战场信息
        {
            enabled = false;
            Destroy(this);
            return;
        }

		// A second MapData logs an error but still takes over Instance, so the last one to wake
		// wins.
		if ( Instance != null )   // There are more than 1 mapdata
		{
			Debug.LogError("Map data object initialized twice!");
		}
		Instance = this;    // Set static pointer to this object
	
		// LoadMap must run before UnderBrashArea receives the array below. At that point every
		// cell is still null.
		LoadMap(MapName);
        GoMapRoot = GameObject.Find(m_MapRootName);

		if(null == GoMapRoot) 
        {	
			GoMapRoot = new GameObject();
			GoMapRoot.transform.position = Vector3.zero;
			GoMapRoot.name = m_MapRootName;
		}
		UnderBrashArea.OnLoadMap(m_ArrObj, m_MapRows, m_MapCols);
	}

    // Start is called before the first frame update
    void Start()
    {
        // Runs after every Awake. The map size from Awake is already set when UpdateMapBorder
        // reads it.
        if(PointsSystem.instance != null)
        {
            PointsSystem.instance.LoadPosInfo();
            MapName = PointsSystem.instance.MapID;
        }
        UpdateMapBorder();

        _bfc = COMMON.MapHelper.GetBFC();
        Home = (HomeBase)GameObject.FindObjectOfType(typeof(HomeBase));
    }

    /// <summary>
    /// Passes the grid size to the Border component on the object named MapBorder. It does nothing
    /// when either is missing.
    /// </summary>
    void UpdateMapBorder()
    {
        GameObject goMapBorder = GameObject.Find("MapBorder");
        if (!goMapBorder)
        {
            // No border object found
            return;
        }

        Border borderObj = goMapBorder.GetComponent<Border>();
        if (!borderObj)
        {
            return;
        }

        borderObj.SetMapSize(m_MapRows, m_MapCols);
    }

	/// <summary>
	/// Only the map helper's size decides the grid; a fresh array replaces any earlier one and
	/// starts with every cell null.
	/// </summary>
	private void LoadMap(string strName)
	{
        COMMON.GRIDPOS pGrid = COMMON.MapHelper.GetMapSize();
        m_MapCols = pGrid.Col;
        m_MapRows = pGrid.Row;
        if (m_MapCols <=0 || m_MapRows <=0)
        {
            m_MapCols = 30;
            m_MapRows = 20;
        }
        
        m_MapGridData = null;
		m_ArrObj = new GameObject[m_MapRows * m_MapCols];
	}

	/// <summary>
	/// Instantiates the object for a tile type as a static child of GoMapRoot. It places a tile
	/// spanning several cells at the centre of its footprint, shifting right by half of (ColGridNum
	/// - 1) and down in z by half of (RowGridNum - 1). Example: 3 columns by 2 rows moves x by +1
	/// and z by -0.5. Type 0 does nothing, and this method does not write m_ArrObj.
	/// </summary>
	private void loadPerfab(int row, int col, int iType)
	{
		if (0 == iType) return;

        Object cp = GetObjectByType(iType);
        if (cp == null) return;

		GameObject go = Instantiate(cp) as GameObject;

		if(null == go) return;

        go.isStatic = true;
		go.transform.parent = GoMapRoot.transform;

        MapTileBase target = go.GetComponent<MapTileBase>();
        if (target == null) return;

        target.iItemType = iType;
		Vector3 WorldPos = COMMON.MapHelper.Grid2World(row, col, m_MapRows, m_MapCols);
		WorldPos.x += 0.5f * (target.ColGridNum - 1);
		WorldPos.z -= 0.5f * (target.RowGridNum - 1);
		go.transform.position = WorldPos;

        ClearReletionGridValue(row, col, target.ColGridNum, target.RowGridNum, go);
	}

    /// <summary>
    /// For a tile larger than one cell, walks its footprint from MapHelper.GetGridRang, skips cells
    /// outside the map, and zeroes those cells in m_MapGridData when that array exists.
    /// </summary>
    private void ClearReletionGridValue(int row, int col, int width, int height, GameObject go)
    {
		if(width == 1 && height == 1) 
		{
			return;
		}
		
		COMMON.GRIDPOS pGrid;
		pGrid.Row = row;
		pGrid.Col = col;

		ArrayList gridList = COMMON.MapHelper.GetGridRang(pGrid, width, height, m_MapRows, m_MapCols);
		for(int i = 0; i < gridList.Count; ++i)
		{
			COMMON.GRIDPOS pGrid1 = (COMMON.GRIDPOS)gridList[i];
			int index = pGrid1.Row * m_MapCols + pGrid1.Col;
			if (index >= m_MapCols*m_MapRows || index<0)
			{
				continue;
			}

			if (pGrid1.Row >= m_MapRows || pGrid1.Col >= m_MapCols)
			{
				continue;
			}
			if (m_MapGridData != null)
            {
				m_MapGridData[pGrid1.Row, pGrid1.Col] = 0;
			}
		}
    }

    /// <summary>
    /// Lists the cells under a width-by-height area centred on pos. It takes the up-left corner
    /// (-w/2, +h/2) and the down-right corner (+w/2, -h/2). A corner the map helper reports as
    /// lying on a grid line is pulled 0.1 inward, so a shared edge does not add the outside cell.
    /// </summary>
    public ArrayList GetAreaGridList(Vector3 pos, int width, int height)
    {
        float Halfwidth = width * 0.5f;
        float Halfheight = height * 0.5f;
        Vector3 cPos = pos + new Vector3(-Halfwidth, 0, Halfheight);
        if (COMMON.MapHelper.IsOnGridLine(cPos.x))
        {
            cPos.x += 0.1f;
        }
        if (COMMON.MapHelper.IsOnGridLine(cPos.z))
        {
            cPos.z -= 0.1f;
        }
        COMMON.GRIDPOS cGrid = GetGridWithPos(cPos.x, cPos.z);

        Vector3 uPos = pos + new Vector3(Halfwidth, 0, -Halfheight);
        if (COMMON.MapHelper.IsOnGridLine(uPos.x))
        {
            uPos.x -= 0.1f;
        }
        if (COMMON.MapHelper.IsOnGridLine(uPos.z))
        {
            uPos.z += 0.1f;
        }
        COMMON.GRIDPOS uGrid = GetGridWithPos(uPos.x, uPos.z);

        return GetGridListIn2Grid(cGrid, uGrid);
    }

    /// <summary>
    /// Collects the distinct occupants of the area's cells. Empty cells return null, so the list
    /// can hold one null entry.
    /// </summary>
    public System.Collections.Generic.List<GameObject> GetGridAreaGameObject(Vector3 pos, int width, int height)
    {
        System.Collections.Generic.List<GameObject> gameObjs = new System.Collections.Generic.List<GameObject>();
        ArrayList gridList = GetAreaGridList(pos, width, height);
        for (int i = 0; i < gridList.Count; ++i)
        {
            COMMON.GRIDPOS grid = (COMMON.GRIDPOS)gridList[i];
            GameObject gameObj = GetGameObjectWithGrid(grid.Row, grid.Col);
            bool has = false;
            foreach (GameObject updateObj in gameObjs)
            {
                if (updateObj == gameObj)
                {
                    has = true;
                    break;
                }
            }
            if (!has)
                gameObjs.Add(gameObj);
        }

        return gameObjs;
    }

    public bool IsValidGrid(COMMON.GRIDPOS grid)
    {
        if (grid.Row < 0 || grid.Col < 0)
            return false;

        if (grid.Row >= m_MapRows || grid.Col >= m_MapCols)
            return false;

        return true;
    }

    /// <summary>
    /// Same check for a world x/z, converted through GetGridWithPos.
    /// </summary>
    public bool IsValidGrid(float x, float z)
    {
        return IsValidGrid(GetGridWithPos(x, z));
    }

    /// <summary>
    /// Orders the two corners, then lists every cell in the inclusive box between them, dropping
    /// any that lie off the map. Example: (2,5) and (1,3) give rows 1..2 by cols 3..5, six cells.
    /// </summary>
    private ArrayList GetGridListIn2Grid(COMMON.GRIDPOS gBegin, COMMON.GRIDPOS gEnd)
    {
        ArrayList areaList = new ArrayList();
        int rowBegin = gBegin.Row;
        int rowEnd = gEnd.Row;
        if (gBegin.Row > gEnd.Row)
        {
            rowBegin = gEnd.Row;
            rowEnd = gBegin.Row;
        }
        int colBegin = gBegin.Col;
        int colEnd = gEnd.Col;
        if (gBegin.Col > gEnd.Col)
        {
            colBegin = gEnd.Col;
            colEnd = gBegin.Col;
        }
        for (int i = rowBegin; i <= rowEnd; ++i)
        {
            for (int j = colBegin; j <= colEnd; ++j)
            {
                COMMON.GRIDPOS testGrid = new COMMON.GRIDPOS(i, j);
                if (!IsValidGrid(testGrid)) continue;
                areaList.Add(testGrid);
            }
        }
        return areaList;
    }

    /// <summary>
    /// Off-map coordinates are ignored without error. Only one cell is written, so an object
    /// covering several cells has to be set on each of them.
    /// </summary>
    public void SetGameObject2Grid(int row, int col, GameObject go)
    {
        if (row < 0 || col < 0 || row >= m_MapRows || col >= m_MapCols)
        {
            return;
        }
        m_ArrObj[row * m_MapCols + col] = go;
    }

    /// <summary>
    /// Returns null for both an empty cell and an off-map cell.
    /// </summary>
    public GameObject GetGameObjectWithGrid(int row, int col)
    {
        if (row < 0 || col < 0 || row >= m_MapRows || col >= m_MapCols)
        {
            return null;
        }
        
        return m_ArrObj[row * m_MapCols + col];
    }

    public GameObject GetGameObjectOnPos(float x, float z)
    {
        COMMON.GRIDPOS grid = GetGridWithPos(x, z);
        if (!IsValidGrid(grid))
            return null;

        int index = grid.Row * m_MapCols + grid.Col;
        
        return m_ArrObj[index];
    }

    public COMMON.GRIDPOS GetGridWithPos(float x, float z)
    {
        return COMMON.MapHelper.World2Grid(new Vector3(x, 0, z), m_MapRows, m_MapCols);
    }

    /// <summary>
    /// Rounds to the nearest grid line and steps 0.4 toward -x and +z. The sample point then falls
    /// in the lower row and column next to that intersection. Example: (3.3, 2.6) samples (2.6,
    /// 3.4).
    /// </summary>
    public COMMON.GRIDPOS GetLeftUpGridWithPos(float x, float z)
    {
        return GetGridWithPos(Mathf.Round(x) - 0.4f, Mathf.Round(z) + 0.4f);
    }

    private Object GetObjectByType(int iType)
    {
        string strFilename = null;
        if (strFilename == null) return null;
        
        return Resources.Load(strFilename.ToString());
    }

    // New power up will be dropped on a specified location
    public void DropTreasure(Vector3 pos)
    {
        COMMON.GRIDPOS grid = GetGridWithPos(pos.x, pos.z);
        if (!IsValidGrid(grid))
            return;
        loadPerfab(grid.Row - 1, grid.Col - 1, 28);
    }

    // Remove the given game object in this map
    public void ClearMapObject(GameObject go, int row, int col)
    {
        if (go == null)
        {
            return;
        }

        COMMON.GRIDPOS grid = COMMON.MapHelper.World2Grid(go.transform.position, m_MapRows, m_MapCols);

        int index = grid.Row * m_MapCols + grid.Col;

        if (index < 0 || grid.Col >= m_MapCols || grid.Row >= m_MapRows)
        {
            return;
        }
        
        if (m_ArrObj[index] != go)
        {
            return; // Game object is not a map object, just return
        }

        // Return the occupied space
        m_ArrObj[index] = null;

        if (col > 1 || row > 1)
        {
            COMMON.GRIDPOS startGrid;
            startGrid.Row = grid.Row;
            startGrid.Col = grid.Col;
            ArrayList gridList = COMMON.MapHelper.GetGridRang(startGrid, col, row, m_MapRows, m_MapCols);
            for (int i = 0; i < gridList.Count; ++i)
            {
                index = ((COMMON.GRIDPOS)gridList[i]).Row * m_MapCols + ((COMMON.GRIDPOS)gridList[i]).Col;
                if (index >= m_MapCols * m_MapRows || index<0)
                {
                    continue;
                }
                m_ArrObj[index] = null;
            }
        }
    }

    // Check the map data to see if any block is immediately in front it controls by the row and col
    public bool Linecast(Vector3 s, Vector3 t, out float hitDistance, out string collisionType)
    {
        // Snaps both points to cell centres and steps one cell at a time from start toward end. It
        // returns true at the first cell holding an enabled collider. A start and end in the same
        // cell also return true. It walks along the row only when the rows match; otherwise it
        // walks rows and keeps the start column. The end cell itself is never tested.
        hitDistance = 0.0f;
        collisionType = null;

        s = COMMON.MapHelper.CalcGridCenter(s);
        t = COMMON.MapHelper.CalcGridCenter(t);

        float halfCol = m_MapCols * 0.5f;
        float halfRow = m_MapRows * 0.5f;
        // The int cast truncates. Example: 30 columns with x = -14.5 gives column 0, and 20 rows
        // with z = 9.5 gives row 0.
        int sCol = (int)(halfCol + s.x);
        int eCol = (int)(halfCol + t.x);
        int sRow = (int)(halfRow - s.z);
        int eRow = (int)(halfRow - t.z);

        if (sRow < 0 || sCol < 0 || sCol >= m_MapCols || sRow >= m_MapRows)
        {
            return false;
        }

        if (sCol == eCol && sRow == eRow)
        {
            return true;
        }

        bool isRowConst = (sRow == eRow);
        int step = 1;
        if (isRowConst)
        {
            step = (eCol > sCol) ? 1 : -1;
        }
        else
        {
            step = (eRow > sRow) ? 1 : -1;
        }

        GameObject linkObject = null;
        Collider linkCollider = null;
        int checkIndex = 0;
        int distanceStep = 0;
        while (true)
        {
            if (isRowConst)
            {
                sCol += step;
                if (sCol == eCol)
                {
                    break;
                }
            }
            else
            {
                sRow += step;
                if (sRow == eRow)
                {
                    break;
                }
            }

            if (sRow < 0 || sCol < 0 || sCol >= m_MapCols || sRow >= m_MapRows)
            {
                break;
            }

            // Example: from column 2 to column 6 it tests columns 3, 4 and 5. A blocker at column
            // 4 gives distanceStep 2 and hitDistance 2.
            distanceStep++;
            checkIndex = sRow * m_MapCols + sCol;
            linkObject = m_ArrObj[checkIndex];
            linkCollider = null;
            if (linkObject != null)
            {
                // A cell counts as blocking only through an enabled collider, found on the
                // occupant first and then among its children.
                linkCollider = linkObject.GetComponent<Collider>();
                if (linkCollider == null || linkCollider.enabled == false)
                {
                    linkCollider = linkObject.GetComponentInChildren<Collider>();
                }
            }

            if (linkCollider != null && linkCollider.enabled)
            {
                collisionType = linkObject.tag;
                hitDistance = (step * distanceStep);

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Steps from the start cell along one axis until it meets an occupant with an enabled
    /// collider, or a tank near the cell's world position. Either one sets collisionType to the
    /// object's tag. Leaving the map returns false. The x axis is used only when x is non-zero and
    /// z is about zero; every other direction steps along z.
    /// </summary>
    public bool Raycast(Vector3 ray, Vector3 direction, uint layers, out float hitDistance, out string collisionType)
    {
        hitDistance = 0.0f;
        collisionType = null;

        ray = COMMON.MapHelper.CalcGridCenter(ray);

        float halfCol = m_MapCols * 0.5f;
        float halfRow = m_MapRows * 0.5f;
        int sCol = (int)(halfCol + ray.x);
        int sRow = (int)(halfRow - ray.z);

        if (sRow < 0 || sCol < 0 || sCol >= m_MapCols || sRow >= m_MapRows)
        {
            return false;
        }

        // Use absolute value to compare facing direction
        bool isArrowFacingX = ((Mathf.Abs(direction.x) > float.Epsilon) && (Mathf.Abs(direction.z) <= float.Epsilon));

        if (isArrowFacingX)
        {
            if (direction.x < 0.0f)
            {
                direction.x = -1.0f;
            }
            if (direction.x > 0.0f)
            {
                direction.x = 1.0f;
            }
        }
        else
        {
            if (direction.z < 0.0f)
            {
                direction.z = -1.0f;
            }
            if (direction.z > 0.0f)
            {
                direction.z = 1.0f;
            }
        }

        GameObject linkObject = null;
        Collider linkCollider = null;
        int checkIndex = 0;
        int distanceStep = 0;
        while (true)
        {
            if (isArrowFacingX)
            {
                sCol += (int)direction.x;
            }
            else
            {
                // Positive world z means a lower row index, so z is subtracted. Example: facing -x
                // from column 10 with a blocker at column 7 gives 3 steps and hitDistance -3.
                sRow -= (int)direction.z;
            }

            if (sRow < 0 || sCol < 0 || sCol >= m_MapCols || sRow >= m_MapRows)
            {
                return false;
            }

            distanceStep++;
            checkIndex = sRow * m_MapCols + sCol;
            linkObject = m_ArrObj[checkIndex];
            linkCollider = null;
            if (linkObject != null)
            {
                linkCollider = linkObject.GetComponent<Collider>();
                if (linkCollider == null || linkCollider.enabled == false)
                {
                    linkCollider = linkObject.GetComponentInChildren<Collider>();
                }
            }

            if (linkCollider != null && linkCollider.enabled)
            {
                collisionType = linkObject.tag;
                hitDistance = (isArrowFacingX ? direction.x : direction.z) * (distanceStep);
                return true;
            }
            else
            {
                Vector3 gridWPos = COMMON.MapHelper.Grid2World(sRow, sCol, m_MapRows, m_MapCols);
                GameObject hitTank = _bfc.IsTankNearby(gridWPos);
                if (hitTank != null)
                {
                    collisionType = hitTank.tag;
                    hitDistance = (isArrowFacingX ? direction.x : direction.z) * (distanceStep);
                    return true;
                }
            }
        }
    }

	/// <summary>
	/// Like Raycast, but collects every blocking cell and nearby tank until the ray leaves the map.
	/// A tank near several cells is listed once; a map object spanning several cells is listed once
	/// per cell. It returns null when the start cell is off the map. Otherwise the list ends with a
	/// marker entry whose go is null.
	/// </summary>
	public System.Collections.Generic.List<MapRaycastHit> RaycastAll(Vector3 ray, Vector3 direction, uint layers)
    {
		System.Collections.Generic.List<MapRaycastHit> hits = null;

        ray = COMMON.MapHelper.CalcGridCenter(ray);

        float halfCol = m_MapCols * 0.5f;
        float halfRow = m_MapRows * 0.5f;
        int sCol = (int)(halfCol + ray.x);
        int sRow = (int)(halfRow - ray.z);

        if (sRow < 0 || sCol < 0 || sCol >= m_MapCols || sRow >= m_MapRows)
        {
            return hits;
        }

        // Use absolute value to compare facing direction
        bool isArrowFacingX = ((Mathf.Abs(direction.x) > float.Epsilon) && (Mathf.Abs(direction.z) <= float.Epsilon));

        if (isArrowFacingX)
        {
            if (direction.x < 0.0f)
            {
                direction.x = -1.0f;
            }
            else if (direction.x > 0.0f)
            {
                direction.x = 1.0f;
            }
        }
        else
        {
            // Here the z sign is flipped so it can be added straight to the row index. Distances
            // along z therefore carry the sign of the row step, not of world z.
            if (direction.z < 0.0f)
            {
                direction.z = 1.0f;
            }
            else if (direction.z > 0.0f)
            {
                direction.z = -1.0f;
            }
        }

        GameObject linkObject = null;
        Collider linkCollider = null;
        int checkIndex = 0;
        int distanceStep = 0;
		MapRaycastHit hitItem;
        while (true)
        {
            if (isArrowFacingX)
            {
                sCol += (int)direction.x;
            }
            else
            {
                sRow += (int)direction.z;
            }

            if (sRow < 0 || sCol < 0 || sCol >= m_MapCols || sRow >= m_MapRows)
            {
                break;
            }

            distanceStep++;
            checkIndex = sRow * m_MapCols + sCol;
            linkObject = m_ArrObj[checkIndex];
            linkCollider = null;
            if (linkObject != null)
            {
                linkCollider = linkObject.GetComponent<Collider>();
                if (linkCollider == null || linkCollider.enabled == false)
                {
                    linkCollider = linkObject.GetComponentInChildren<Collider>();
                }
            }

            if (linkCollider != null && linkCollider.enabled)
            {
                if (hits == null)
                {
                    hits = new System.Collections.Generic.List<MapRaycastHit>();
                }

				hitItem = new MapRaycastHit();
				hitItem.go = linkObject;
				hitItem.collider = linkObject.GetComponentInChildren<Collider>();
				hitItem.distance = (isArrowFacingX ? direction.x : direction.z) * (distanceStep);
				hitItem.grid = new COMMON.GRIDPOS();
				hitItem.grid.Row = sRow;
				hitItem.grid.Col = sCol;
                hits.Add(hitItem);
            }
            else
            {
                Vector3 gridWPos = COMMON.MapHelper.Grid2World(sRow, sCol, m_MapRows, m_MapCols);
                GameObject hitTank = _bfc.IsTankNearby(gridWPos);
                if (hitTank != null)
                {
                    bool existingHit = false;
                    if (hits == null)
                    {
                        hits = new System.Collections.Generic.List<MapRaycastHit>();
                    }
                    else
                    {
                        foreach (MapRaycastHit hit in hits)
                        {
                            if (hit.go == hitTank)
                            {
                                existingHit = true;
                                break;
                            }
                        }
                    }

                    if (!existingHit)
                    {
						hitItem = new MapRaycastHit();
						hitItem.go = hitTank;
						hitItem.collider = hitTank.GetComponentInChildren<Collider>();
						hitItem.distance = (isArrowFacingX ? direction.x : direction.z) * (distanceStep);
						hitItem.grid = new COMMON.GRIDPOS();
						hitItem.grid.Row = sRow;
						hitItem.grid.Col = sCol;
                        hits.Add(hitItem);
                    }
                }
            }
        }

		// The marker records the first off-map cell. Example: from column 27 facing +x on 30
		// columns, it tests 28 and 29, stops at 30 with distanceStep 2, and the marker gets
		// distance 3 and grid (row, 30).
		hitItem = new MapRaycastHit();
		hitItem.go = null;
		hitItem.collider = null;
		hitItem.distance = (distanceStep+1) * (isArrowFacingX ? direction.x : direction.z);
		hitItem.grid = new COMMON.GRIDPOS(sRow, sCol);
        if (hits == null)
        {
            hits = new System.Collections.Generic.List<MapRaycastHit>();
        }
        hits.Add(hitItem);

        return hits;
    }

    /// <summary>
    /// Packed in GRIDPOS order, rows first and columns second.
    /// </summary>
    public COMMON.GRIDPOS MapDimension { get { return new COMMON.GRIDPOS(m_MapRows, m_MapCols); } }

    /// <summary>
    /// Returns a bitmask of map edges the circle reaches within a 0.05 margin. Bit 0 is -x, bit 1
    /// is +x, bit 2 is +z and bit 3 is -z; the map spans ±cols/2 in x and ±rows/2 in z. Example: 30
    /// columns, centre x -14.6, radius 0.5 gives -15.15 ≤ -15, so the result is 1.
    /// </summary>
    public int CheckMapCorner(Vector3 center, float radius)
    {
        int result = 0;

        if ((center.x - radius - 0.05f) <= (m_MapCols * -0.5f))
        {
            result |= (1 << 0);
        }
        if ((center.x + radius + 0.05f) >= (m_MapCols * 0.5f))
        {
            result |= (1 << 1);
        }
        if ((center.z + radius + 0.05f) >= (m_MapRows * 0.5f))
        {
            result |= (1 << 2);
        }
        if ((center.z - radius - 0.05f) <= (m_MapRows * -0.5f))
        {
            result |= (1 << 3);
        }

        return result;
    }

    /// <summary>
    /// Rounds the collider's bounds to whole cells and finds the up-left cell from the bounds
    /// centre. It fills a row-major array of every cell the box covers, offset from that cell. A
    /// 2-by-2 box gives (r,c), (r,c+1), (r+1,c), (r+1,c+1). The cells are not clipped to the map. A
    /// null collider or a size rounding below 1 returns null.
    /// </summary>
    public COMMON.GRIDPOS[] CalculateColliderGrids(Collider box)
    {
        if (box == null)
        {
            return null;
        }

        int gridColLength = Mathf.RoundToInt(box.bounds.size.x);
        int gridRowLength = Mathf.RoundToInt(box.bounds.size.z);

        if (gridColLength <= 0 || gridRowLength <= 0)
        {
            return null;
        }

        COMMON.GRIDPOS[] result = new COMMON.GRIDPOS[(gridColLength * gridRowLength)];
        Vector3 pos = box.bounds.center - new Vector3((gridColLength - 1) * 0.5f, 0.0f, -(gridRowLength - 1) * 0.5f);
        result[0] = COMMON.MapHelper.World2Grid(pos, m_MapRows, m_MapCols);

        if (gridColLength == gridRowLength && gridColLength == 1)
        {
            return result;
        }

        for (int i = 0; i < gridRowLength; i++)
        {
            for (int j = 0; j < gridColLength; j++)
            {
                result[i * gridColLength + j].Row = result[0].Row + i;
                result[i * gridColLength + j].Col = result[0].Col + j;
            }
        }

        return result;
    }

    /// <summary>
    /// Offsets by DirOffset row i times Range: 0 is right, 1 down, 2 left, 3 up. Any other i
    /// returns Grid unchanged. The result is not bounds-checked.
    /// </summary>
    public COMMON.GRIDPOS GetNeighbor(COMMON.GRIDPOS Grid, int i, int Range= 1)
    {
        
        COMMON.GRIDPOS TargetPos = Grid;
        if(i >= 0 && i < 4)
        {
            TargetPos.Row = Grid.Row + DirOffset[i,0] * Range;
            TargetPos.Col = Grid.Col + DirOffset[i,1] * Range;
        }
        return TargetPos;
    }


    /// <summary>
    /// Uses DirOffset1 to reach the cells of the 2-by-2 block whose top-left is Grid: 0 is the cell
    /// itself, 1 right, 2 diagonal, 3 below. Example: i 2 with Range 2 gives (+2,+2).
    /// </summary>
    public COMMON.GRIDPOS GetNeighbor1(COMMON.GRIDPOS Grid, int i, int Range = 1)
    {

        COMMON.GRIDPOS TargetPos = Grid;
        if (i >= 0 && i < 4)
        {
            TargetPos.Row = Grid.Row + DirOffset1[i, 0] * Range;
            TargetPos.Col = Grid.Col + DirOffset1[i, 1] * Range;
        }
        return TargetPos;
    }


    /// <summary>
    /// An off-map cell is never walkable. An empty cell is walkable unless it lies under the
    /// truck's area. An occupied cell is blocked by a Wall or OilBarrel tag, a camp tank, or the
    /// truck area; any other occupant lets it through.
    /// </summary>
    public bool IsWalkable(COMMON.GRIDPOS Grid)
    {
        // Make sure it is valid grid      
        if (!IsValidGrid(Grid))
        {
            return false;
        }

        GameObject go = GetGameObjectWithGrid(Grid.Row, Grid.Col);
        if (go == null)
        {
            return !IsInDynamicObstacle(Grid);
        }

        if (go.tag == "Wall" || go.tag == "OilBarrel" || IsCamp(go) || IsInDynamicObstacle(Grid))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Treats Grid as the top-left of a 2-by-2 block and needs all four cells walkable.
    /// </summary>
    public bool IsWalkable4Grids(COMMON.GRIDPOS Grid)
    {
        COMMON.GRIDPOS testGrid = Grid;
        for (int i = 0; i < 4; ++i)
        {
            testGrid.Row = Grid.Row + DirOffset1[i, 0];
            testGrid.Col = Grid.Col + DirOffset1[i, 1];
            if (!IsWalkable(testGrid))
            {
                return false;
            }
        }
        return true;
    }

    private bool IsCamp(GameObject go)
    {
        // Only objects carrying TankBase can be camps; anything else returns false.
        TankBase tankComp = go.GetComponent<TankBase>();
        if (tankComp == null)
            return false;
        return tankComp.iTankType == (int)conf.TankType.TANK_TYPE_CAMP;
    }
    
    private bool IsInDynamicObstacle(COMMON.GRIDPOS Grid)
    {
        // Uses the first object tagged Truck and treats a 3-wide by 2-tall area centred on it as
        // blocked. This tag search runs on every call.
        GameObject hostTruck = GameObject.FindGameObjectWithTag("Truck");
        if (hostTruck == null)
            return false;

        Vector3 center = hostTruck.transform.position;
        ArrayList areaList = GetAreaGridList(center, 3, 2);
        for (int i = 0; i < areaList.Count; ++i)
        {
            if ((COMMON.GRIDPOS)areaList[i] == Grid)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Index i here pairs with DirOffset row i, and GetWalkableDirections relies on the two having
    /// the same order.
    /// </summary>
    private FaceDirection[] FaceDir = { FaceDirection.Right, FaceDirection.Down, FaceDirection.Left, FaceDirection.Up };
    //Right Down Left Up
    private int[,] DirOffset = { { 0, 1 }, { 1, 0 }, { 0, -1 }, { -1, 0 } };
    //LeftUp RightUp RightDown LeftDown
    private int[,] DirOffset1 = { { 0, 0 }, { 0, 1 }, { 1, 1 }, { 1, 0 } };
    //Return the directions of the grid whose neighbour two grids away is walkable
    public List<FaceDirection> GetWalkableDirections(COMMON.GRIDPOS Grid)
    {
        // Only the single cell two steps away is tested; the cell in between is not. Example:
        // (5,5) checks (5,7), (7,5), (5,3) and (3,5).
        List<FaceDirection> Result = new List<FaceDirection>();
        for (int i = 0; i < 4; ++i)
        {
            COMMON.GRIDPOS tarpGrid = GetNeighbor(Grid, i, 2);
            if (IsWalkable(tarpGrid))
                Result.Add(FaceDir[i]);
        }
        return Result;
    }
}
