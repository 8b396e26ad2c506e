/*
 * A bridge that periodically flips between connected and broken, following the animator's Connect
 * bool. On its first Update it records what occupied each grid under its non-trigger colliders and
 * claims those grids. Each flip toggles its own and the recorded objects' box colliders, and on
 * breaking drops every object that entered its trigger, costing them health and moving them beside
 * the bridge. OnBridgeDescotry puts the recorded grid occupants back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using COMMON;

/// <summary>
/// 地图对象:会动的桥
/// </summary>
public class Bridge : MonoBehaviour
{
	/// <summary>
	/// A claimed grid paired with the object that occupied it before, kept so the grid can be
	/// restored.
	/// </summary>
	private struct BkGameObject 
	{
		public GRIDPOS Grid;
		public GameObject go;
	};

	/// <summary>
	/// 桥占用格子的行数
	/// </summary>
	[Tooltip("桥占用格子行数")]
	public int m_Rows = 2;

	/// <summary>
	/// 桥占用格子的列数
	/// </summary>
	[Tooltip("桥占用格子列数")]
	public int m_Cols = 2;

	/// <summary>
	/// 桥是否水平(横/竖)
	/// </summary>
	[Tooltip("桥是否是水平方向(横(true)/竖(false默认)")]
	public bool m_LayoutHorizonal = false;

	/// <summary>
	/// 坦克掉落时损失的血量比例(满血的比例)
	/// </summary>
	[Tooltip("从桥上掉下的tank损失的生命值比例(0~1)")]
	public float m_LostHp = 0.1f;

	/// <summary>
	/// 动画控制器
	/// </summary>
	[Tooltip("动画控制器")]
	public Animator m_AnimatorController;

	/// <summary>
	/// 计时器
	/// </summary>
	private float m_CurrTime = 0;
	/// <summary>
	///桥上的坦克列表
	/// </summary>
	ArrayList m_GoList;
	/// <summary>
	/// 桥定时开关的时间间隔 秒数
	/// </summary>
	[Tooltip("桥定时开关的时间间隔秒数(0无效)")]
	public float m_TimeSpace = 5;

    readonly int m_HashNameConnect = Animator.StringToHash("Connect");
	
    /// <summary>
    /// Mirrors the animator's Connect bool after each flip.
    /// </summary>
    bool m_Connected = true; // /断开

	void Start()
	{
		m_CurrTime = 0;
		m_Connected = true;   
		m_GoList = new ArrayList();
		
		if(!m_AnimatorController)
		{
			m_AnimatorController = GetComponentInChildren<Animator>();
		}
	}

	/// <summary>
	/// 当BOX销毁时调用
	/// </summary>
	public void OnBridgeDescotry()
	{
		MapData mapData = MapData.Instance;
		// Restores the bridge as broken, which enables the blocking colliders and drops any tanks
		// on it, and then hands each saved grid back to its previous occupant.
		if (mapData != null && null != m_BackGameobject)
		{
			//修复 将断桥打开还原
			SetMapObj(false);
			foreach(BkGameObject item in m_BackGameobject)
			{
				mapData.SetGameObject2Grid(item.Grid.Row,item.Grid.Col,item.go);
			}
		}
	}

	private List<BkGameObject> m_BackGameobject = new List<BkGameObject>();
	private bool m_FirstRegiGrid = false;
	/// <summary>
	/// Runs once from Update's first frame; grids from every non-trigger collider are merged, so a
	/// grid covered twice is saved and claimed twice.
	/// </summary>
	void RegiGridToMap()
	{
		//--桥的碰撞盒的宽度为默认宽度的2倍
		MapData mapData = MapData.Instance;
		List<GRIDPOS> gridPoss = null;      
		if (mapData != null)
		{
			Collider[] boxCol = GetComponents<Collider>();
			if (boxCol != null)
			{
				foreach (Collider item in boxCol)
				{
					if (!item.isTrigger)
					{
						GRIDPOS[] gps = mapData.CalculateColliderGrids(item);
						if (gps != null &&gps.Length > 0)
						{
							if (null == gridPoss) gridPoss = new List<GRIDPOS>();
							gridPoss.AddRange(gps);
						}	
					}
				}
			}

			if(null != gridPoss)
			{
				foreach (GRIDPOS item in gridPoss)
				{
					// The previous occupant is saved before being overwritten so OnBridgeDescotry
					// can restore it.
					GameObject oldObj = MapData.Instance.GetGameObjectWithGrid(item.Row,item.Col);
					BkGameObject temp;
					temp.Grid = item;
					temp.go = oldObj;
					m_BackGameobject.Add(temp);
					mapData.SetGameObject2Grid(item.Row,item.Col,gameObject);
				}
			}
		}
	}

	void Update()
	{
		if (!m_FirstRegiGrid)
		{
			RegiGridToMap();
			m_FirstRegiGrid = true;
		}
		
		m_CurrTime += Time.deltaTime;
		// Every m_TimeSpace seconds the Connect flag flips. A value of 0 disables the
		// switching.
		if (m_TimeSpace > 0 && m_CurrTime >= m_TimeSpace)
		{
			if (!m_AnimatorController)
			{
				m_AnimatorController = GetComponentInChildren<Animator>();
			}
			// The new state is the inverse of the animator's current bool. Example: with
			// m_TimeSpace 5 and Connect true, at 5 s it becomes false and the bridge breaks; at 10
			// s it reconnects.
			m_Connected =  !m_AnimatorController.GetBool(m_HashNameConnect);
			m_AnimatorController.SetBool(m_HashNameConnect, m_Connected);
			m_CurrTime = 0;
			SetMapObj(m_Connected);
		}
		
	}

	/// <summary>
	/// Connected (true) disables the blocking colliders so tanks can cross; broken (false) enables
	/// them so the bridge and the recorded objects block.
	/// </summary>
	private void SetMapObj(bool active)
	{
		foreach(BkGameObject item in m_BackGameobject)
		{
			GameObject bk = item.go;
			if (!bk)
			{
				continue;
			}
			
			BoxCollider col = bk.GetComponent<BoxCollider>();
			if (col)
			{
				col.enabled = !active;
			}
		}
		BoxCollider[] boxCol = GetComponents<BoxCollider>();
		foreach (BoxCollider item in boxCol)
		{
			if (!item.isTrigger)
			{
				item.enabled = !active;
			}
		}
		
		if (!active)
		{
			DownTankOnBridge();
		}
	}

	/// <summary>
	/// 从桥上掉落坦克
	/// </summary>
	void DownTankOnBridge()
	{
		Debug.Log(gameObject.GetInstanceID().ToString());
		if (null == m_GoList)
		{
			return;
		}
		
		if (m_GoList.Count <= 0)
		{
			return;
		}
		
		// Landing spot: ground height, 2 units along +x for a horizontal bridge or along -z for a
		// vertical one.
		Vector3 pos = transform.position;
		pos.y = 0;
		if (m_LayoutHorizonal)
		{
			pos.x += 2;
		}
		else
		{
			pos.z -= 2;
		}
		for (int i = 0; i < m_GoList.Count; i++)
		{
			GameObject tempObj =  (GameObject)m_GoList[i];
			if (!tempObj)
			{
				continue;
			}
		
			Health tempHealth = tempObj.GetComponent<Health>();
			if (null == tempHealth)
			{
				continue;
			}
			
			// m_LostHp is passed as a fraction, e.g. 0.1 with the default; objects without Health
			// stay in place.
			tempHealth.HurtLiftPercentage(m_LostHp);
			tempObj.transform.position = pos;
		}
		
		m_GoList.Clear();
	}
	
	void OnTriggerEnter(Collider hit)
	{
		if (null == m_GoList)
		{
			return;
		}
		
		// Every entering object is added with no tag check, so the list may hold duplicates and
		// non-tanks.
		m_GoList.Add(hit.gameObject);
	}
	
	void OnTriggerExit(Collider hit)
	{
		if (null == m_GoList)
		{
			return;
		}
		
		// Removes only the first matching entry.
		for (int i = 0; i < m_GoList.Count; i++)
		{
			GameObject tempObj =  (GameObject)m_GoList[i];
			if (tempObj == hit.gameObject)
			{
				 m_GoList.RemoveAt(i);
				return;
			}
		}
	}

}// the class end .....
