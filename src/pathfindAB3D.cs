using System;
using System.Collections.Generic;

using COMMON;

using UnityEngine;

/// <summary>
/// Score is Distance plus Reckon. For example, 3 steps walked plus 4 estimated gives 7.
/// </summary>
public class AStarGrid
{
	public GRIDPOS Grid;			//Position for Tilemap
	public AStarGrid Father;		//Parent Node for Path
	public float Distance;		//The path length from the starting Node
	public float Reckon;			//The estimated cost from the current Node to the target
	public float Score;			//score of node

	public AStarGrid(GRIDPOS G, AStarGrid F, float Dis, float Rec)
	{
		//参数依次： 节点坐标、父节点、已行走的路程(g)、到目标的估算距离(h)
		//1。当前节点的坐标 
		//2。 记录当前节点的父节点，以便于回溯 
		//3。 从起始点开始走到当前点的距离(H)，这个是可以求的 
		//4。 从当前点到目的节点的估算距离(G)，由于不知道真正的路径，所以这只能是一个估算，估算方式很多，只要满足一个原则就是：估算的距离小于等于当前节点到目的点的真 实距离 
		//5。 估算距离+行走距离 = 总距离(Score)，用于排序 
		Grid = G;
		Father = F;
		Distance = Dis;
		Reckon = Rec;
		Score = Distance + Reckon;
	}
}

public class AStarPathFind
{
	private List<AStarGrid> m_OpenList = new List<AStarGrid>();		//the list of nodes to be traveled, sorted by score
	private List<AStarGrid> m_CloseList = new List<AStarGrid>();		//the list of closed nodes
	private List<GRIDPOS> Path = new List<GRIDPOS>();		//the best path
	private MapData mapObj;
	private TankAction _ta;
	private bool m_bClearRoad = true;

	public MapData MapObj
	{
		set{mapObj = value;}
	}

	public GameObject owner
	{
		set
		{
			if (null != value)
			{
				_ta = value.GetComponent<TankAction>();
			}
		}
	}
	public bool bClearRoad
	{
		set{m_bClearRoad = value;}
	}
	
	public List<GRIDPOS> path{get{return Path;}}
	
	/// <summary>
	/// 当前Grid是否是可行走的Grid，通过地图数据及当前的可行走配置来判断
	/// </summary>
	/// <returns>The walkable.</returns>
	/// <param name="Grid">Grid.</param>
	private bool IsWalkable(GRIDPOS Grid)
	{
		GameObject go = mapObj.GetGameObjectWithGrid(Grid.Row, Grid.Col);
		bool bIsWalkable = mapObj.IsWalkable(Grid);
		// A blocked cell still counts as walkable when road clearing is on and the owning tank can
		// destroy the object in it.
		if (!bIsWalkable && m_bClearRoad && null != _ta && null != go)
		{
			return _ta.ObstacleCanDestroy(go);
		}
		return bIsWalkable;
	}

	/// <summary>
	/// Tests the 2x2 block that has Grid as its top-left cell, each cell as IsWalkable does.
	/// </summary>
	private bool IsWalkable4Grids(GRIDPOS Grid)
	{
		return IsWalkable(Grid) && IsWalkable(new GRIDPOS(Grid.Row, Grid.Col + 1))
			&& IsWalkable(new GRIDPOS(Grid.Row + 1, Grid.Col + 1)) && IsWalkable(new GRIDPOS(Grid.Row + 1, Grid.Col));
	}
	
	/// <summary>
	/// 开始进行路径的估算
	/// </summary>
	/// <returns>The reckon.</returns>
	/// <param name="neighbour">Neighbour.</param>
	/// <param name="Target">Target.</param>
	private float CalcReckon(GRIDPOS neighbour, GRIDPOS Target)
	{
		//曼哈顿方案计算节点的估算距离 
		//此处可以先求直角边的长度，再勾股定理求斜边也是可以的 
		return Mathf.Abs(neighbour.Col - Target.Col) + Mathf.Abs(neighbour.Row - Target.Row);
	}
	
	/// <summary>
	/// Sorts the insert to open.
	/// </summary>
	/// <param name="Grid">Grid.</param>
	private void SortInsertToOpen(AStarGrid Grid)
	{
		if (m_OpenList.Count == 0)
		{
			m_OpenList.Insert(0, Grid);
		}
		else
		{
			int StartAt = 0, EndAt = m_OpenList.Count - 1;
			while (true)
			{
				if (StartAt == EndAt)
				{
					if (Grid.Score < m_OpenList[StartAt].Score)
					{
						m_OpenList.Insert(StartAt, Grid);
					}
					else
					{
						m_OpenList.Insert(StartAt + 1, Grid);
					}
					break;
				}
				else if (EndAt - StartAt == 1)
				{
					if (Grid.Score < m_OpenList[StartAt].Score)
					{
						m_OpenList.Insert(StartAt, Grid);
					}
					else if (Grid.Score >= m_OpenList[EndAt].Score)
					{
						m_OpenList.Insert(EndAt + 1, Grid);
					}
					else
					{
						m_OpenList.Insert(EndAt, Grid);
					}
					break;
				}
				int mid = (StartAt + EndAt) / 2;
				float ms = m_OpenList[mid].Score;
				if (Grid.Score > ms)
				{
					StartAt = mid;
				}
				else if (Grid.Score < ms)
				{
					EndAt = mid;
				}
				else
				{
					int InserAt;
					// If mid ties with the last entry, every entry from mid to EndAt ties, so
					// insert just past EndAt.
					if (m_OpenList[mid].Score == m_OpenList[EndAt].Score)
					{
						InserAt = EndAt + 1;
					}
					else
					{
						for (InserAt = mid + 1; InserAt < EndAt; InserAt++)
						{
							if (m_OpenList[InserAt].Score != m_OpenList[InserAt - 1].Score)
							{
								break;
							}
						}
					}
					m_OpenList.Insert(InserAt, Grid);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// AS the star path finding.
	/// </summary>
	/// <param name="StartPos">Start position.</param>
	/// <param name="EndPos">End position.</param>
	public void AStarPathFinding(Vector3 StartPos, Vector3 EndPos)
	{
		m_OpenList.Clear();
		m_CloseList.Clear();
		if (mapObj == null)
		{
			mapObj = MapHelper.GetMapData();
		}

		GRIDPOS mapd = mapObj.MapDimension;
		// A map dimension whose rows plus columns is below 2 falls back to a 32x32 mark grid.
		if (mapd.Row + mapd.Col < 2)
		{
			mapd = new GRIDPOS(32, 32);
		}
					
		GRIDPOS Start = mapObj.GetLeftUpGridWithPos(StartPos.x, StartPos.z);
		GRIDPOS End = mapObj.GetLeftUpGridWithPos(EndPos.x, EndPos.z);
		AStarGrid father = new AStarGrid(Start, null, 0, 0);
		// Marks are 0 for unseen, 1 for queued and 2 for closed. A cell is queued only once, so
		// the first Distance it gets is kept; with every step costing 1, that is fine.
		byte[,] sign = new byte[mapd.Row, mapd.Col];
		m_OpenList.Add(father);
		if (father.Grid.Row >= 0 && father.Grid.Row < sign.GetLength(0) && father.Grid.Col >= 0 && father.Grid.Col < sign.GetLength(1))
		{
			sign[father.Grid.Row, father.Grid.Col] = 1;
		}
		// Stops when End reaches the front, meaning it is the cheapest open node, or when the list
		// empties because no path exists.
		while (m_OpenList.Count != 0 && m_OpenList[0].Grid != End)
		{
			father = m_OpenList[0];
			m_OpenList.RemoveAt(0);
			m_CloseList.Add(father);
			if (father.Grid.Row >= 0 && father.Grid.Row < sign.GetLength(0) && father.Grid.Col >= 0 && father.Grid.Col < sign.GetLength(1))
			{
				sign[father.Grid.Row, father.Grid.Col] = 2;
			}
			//For four adjacent grids
			for (int i = 0; i < 4; i++)
			{
				// Only the four adjacent cells are tried, each one step further than the father.
				GRIDPOS point = mapObj.GetNeighbor(father.Grid, (short)i, 1);
				if (IsWalkable4Grids(point))
				{
					float Reckon = CalcReckon(point, End);
					if (sign[point.Row, point.Col] == 0)
					{
						SortInsertToOpen(new AStarGrid(point, father, father.Distance + 1 , Reckon));
						sign[point.Row, point.Col] = 0x01;
					}
				}
			}
		}
		Path.Clear();
		if (m_OpenList.Count == 0)
		{
			Debug.Log("Can't find the path");
		}
		else
		{			
			// The goal is moved to the closed list so the walk back through Father links starts
			// from it.
			m_CloseList.Add(m_OpenList[0]);
			m_OpenList.RemoveAt(0);
			AStarGrid h = m_CloseList[m_CloseList.Count - 1];
			//the structure of Path:[0]=End [LastIndex]=Start
			Path.Add(h.Grid);
			while (Start != h.Grid)
			{
				h = h.Father;
				Path.Add(h.Grid);
			}
			// After reversing, Path runs from Start at index 0 to End at the last index.
			Path.Reverse();
		}
	}
	
	/// <summary>
	/// Returns false when there is no path, the current cell is the goal, or the cell is not on the
	/// path. For example, on path A,B,C, standing at B gives C.
	/// </summary>
	public bool GetPathNextGrid(GRIDPOS CurGrid, ref GRIDPOS NextGrid)
	{
		if (Path.Count == 0 || CurGrid == Path[Path.Count-1])
			return false;
		for (int i = 0; i < Path.Count-1; i++)
		{
			if (Path[i] == CurGrid)
			{
				NextGrid = Path[i+1];
				return true;
			}
		}
		return false;
	}
}
