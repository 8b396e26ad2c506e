using System.Collections;
using UnityEngine;

namespace COMMON
{
    /// <summary>
    /// Map and scene helpers for the battle code. The map is a grid of one-unit cells centred on
    /// the world origin: row 0 is the top edge (+z), column 0 the left edge (-x), so on a 20 by 30
    /// map cell (0, 0) is centred at x = -14.5, z = 9.5. Grid lines fall on whole units there, and a
    /// two-by-two tank stands on the corner shared by its four cells. Also loads prefabs from
    /// Resources and answers what the main camera sees.
    /// </summary>
    public static class MapHelper
    {
        /// <summary>The size MapData falls back to, and the size of a map with no MapData (one screen).</summary>
        private const int DefaultRows = 20;
        private const int DefaultCols = 30;

        // ---- scene objects ----

        public static MapData GetMapData()
        {
            return MapData.Instance;
        }

        public static BattleFieldControl GetBFC()
        {
            return BattleFieldControl.instance;
        }

        /// <summary>The tile health of a map object, found on the object or the object it belongs to.</summary>
        public static MapTileHealth GetMapTileHealth(GameObject go)
        {
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
            {
                MapTileHealth health = t.GetComponent<MapTileHealth>();
                if (health != null)
                {
                    return health;
                }
            }
            return null;
        }

        /// <summary>The current map's rows and columns (one screen, 20 by 30, while the map has no size).</summary>
        public static GRIDPOS GetMapSize()
        {
            MapData map = MapData.Instance;
            if (map != null)
            {
                GRIDPOS size = map.MapDimension;
                if (size.Row > 0 && size.Col > 0)
                {
                    return size;
                }
            }
            return new GRIDPOS(DefaultRows, DefaultCols);
        }

        // ---- grid ----

        /// <summary>The world position of a cell's centre (y = 0).</summary>
        public static Vector3 Grid2World(int row, int col, int rows, int cols)
        {
            return new Vector3(col - cols * 0.5f + 0.5f, 0.0f, rows * 0.5f - row - 0.5f);
        }

        /// <summary>
        /// The cell under a world position. A point on a grid line belongs to the cell above it and
        /// to the left, so a tank's position gives the top-left cell of the four it covers.
        /// </summary>
        public static GRIDPOS World2Grid(Vector3 pos, int rows, int cols)
        {
            int col = (int)Mathf.Ceil(cols * 0.5f + pos.x) - 1;
            int row = (int)Mathf.Ceil(rows * 0.5f - pos.z) - 1;
            return new GRIDPOS(row, col);
        }

        /// <summary>The cell under a world position on the current map.</summary>
        public static GRIDPOS World2Grid(Vector3 pos)
        {
            GRIDPOS size = GetMapSize();
            return World2Grid(pos, size.Row, size.Col);
        }

        /// <summary>The centre of the cell under a position on the current map (y kept).</summary>
        public static Vector3 CalcGridCenter(Vector3 pos)
        {
            GRIDPOS size = GetMapSize();
            GRIDPOS grid = World2Grid(pos, size.Row, size.Col);
            Vector3 center = Grid2World(grid.Row, grid.Col, size.Row, size.Col);
            center.y = pos.y;
            return center;
        }

        /// <summary>True when a coordinate lies on a grid line (a whole unit).</summary>
        public static bool IsOnGridLine(float value)
        {
            return Mathf.Abs(value - Mathf.Round(value)) < 0.01f;
        }

        /// <summary>
        /// The cells of a width by height block whose top-left cell is start, leaving out those
        /// outside a rows by cols map.
        /// </summary>
        public static ArrayList GetGridRang(GRIDPOS start, int width, int height, int rows, int cols)
        {
            ArrayList grids = new ArrayList();
            for (int row = start.Row; row < start.Row + height; row++)
            {
                for (int col = start.Col; col < start.Col + width; col++)
                {
                    if (row >= 0 && col >= 0 && row < rows && col < cols)
                    {
                        grids.Add(new GRIDPOS(row, col));
                    }
                }
            }
            return grids;
        }

        /// <summary>A direction snapped to the nearest axis on the ground: one of ±x or ±z (zero stays zero).</summary>
        public static Vector3 Convert2UntiVector(Vector3 dir)
        {
            if (dir.x == 0 && dir.z == 0)
            {
                return Vector3.zero;
            }
            if (Mathf.Abs(dir.x) >= Mathf.Abs(dir.z))
            {
                return new Vector3(Mathf.Sign(dir.x), 0, 0);
            }
            return new Vector3(0, 0, Mathf.Sign(dir.z));
        }

        // ---- areas ----

        /// <summary>True when pos lies in the width by height rectangle (x by z) centred on center.</summary>
        public static bool PositionInRectView(Vector3 pos, Vector3 center, float width, float height)
        {
            return Mathf.Abs(pos.x - center.x) <= width * 0.5f && Mathf.Abs(pos.z - center.z) <= height * 0.5f;
        }

        /// <summary>True when two rectangles (x by z, each centred on its position) overlap.</summary>
        public static bool RectInRectView(Vector3 posA, float widthA, float heightA, Vector3 posB, float widthB, float heightB)
        {
            return Mathf.Abs(posA.x - posB.x) < (widthA + widthB) * 0.5f
                && Mathf.Abs(posA.z - posB.z) < (heightA + heightB) * 0.5f;
        }

        /// <summary>True when the main camera sees pos.</summary>
        public static bool PosInMainCameraView(Vector3 pos)
        {
            Camera cam = Camera.main;
            if (cam == null)
            {
                return false;
            }
            Vector3 view = cam.WorldToViewportPoint(pos);
            return view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1;
        }

        /// <summary>True when pos lies below the bottom edge of the main camera's view.</summary>
        public static bool PosLowerMainCameraViewHeight(Vector3 pos)
        {
            Camera cam = Camera.main;
            if (cam == null)
            {
                return false;
            }
            return pos.z < cam.transform.position.z - cam.orthographicSize;
        }

        // ---- resources ----

        /// <summary>A new instance of the prefab at a Resources path, or null when there is none.</summary>
        public static GameObject CreateGameObjWithPerfab(string path)
        {
            Object prefab = Resources.Load(path);
            if (prefab == null)
            {
                return null;
            }
            return Object.Instantiate(prefab) as GameObject;
        }

        /// <summary>A new instance of a prefab at a world position with the prefab's own rotation.</summary>
        public static GameObject LoadResource(string path, Vector3 pos)
        {
            return Load(path, pos, null, null);
        }

        /// <summary>As LoadResource(path, pos), then put under parent keeping its world position.</summary>
        public static GameObject LoadResource(string path, Vector3 pos, Transform parent)
        {
            return Load(path, pos, null, parent);
        }

        /// <summary>A new instance placed at the parent's position, under the parent.</summary>
        public static GameObject LoadResource(string path, Transform parent)
        {
            return Load(path, parent == null ? Vector3.zero : parent.position, null, parent);
        }

        public static GameObject LoadResource(string path, Vector3 pos, Quaternion rot)
        {
            return Load(path, pos, rot, null);
        }

        public static GameObject LoadResource(string path, Vector3 pos, Quaternion rot, Transform parent)
        {
            return Load(path, pos, rot, parent);
        }

        private static GameObject Load(string path, Vector3 pos, Quaternion? rot, Transform parent)
        {
            GameObject prefab = Resources.Load(path) as GameObject;
            if (prefab == null)
            {
                return null;
            }
            GameObject go = Object.Instantiate(prefab, pos, rot.HasValue ? rot.Value : prefab.transform.rotation) as GameObject;
            if (go != null && parent != null)
            {
                go.transform.parent = parent;
            }
            return go;
        }
    }
}
