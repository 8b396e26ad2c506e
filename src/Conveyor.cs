/*
 * A passable conveyor that pushes tanks in one of four directions. Awake disables any
 * StaticObstacle, and Start computes the velocity and claims the covered map grids. Objects tagged
 * Player or Enemy entering the trigger get OnConveyorEnter with that velocity and are tracked
 * until exit, when they get OnConveyorLeave.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 可穿过的传送带
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Conveyor : MonoBehaviour
{
	// 传送带运动的方向
	[Tooltip("传送带滚动的方向：0左1上2右3下，不要直接改这里！")]
	public int direction;
	// 由相邻的传送带改变上方向
	[HideInInspector]
	public uint _neighbourInverse;
	// 传送带速度与坦克速度的乘积系数，填20表示0.2倍
	[Tooltip("对tank速度的加成百分比，填20表示加0.2")]
	public int factor;

	// 当前速度
	private Vector3 _speed;

	// 在上方的对象
	private List<GameObject> _objects;

	void Awake()
	{
		StaticObstacle ob = GetComponent<StaticObstacle>();
		if (ob != null)
		{
			ob.enabled = false;
		}
	}

	void Start()
	{
		ApplyDirection();
		_objects = new List<GameObject>();

		MapData md = MapData.Instance;
		if (md != null)
		{
			COMMON.GRIDPOS[] grids = md.CalculateColliderGrids(gameObject.collider);
			if (grids != null)
			{
				foreach (COMMON.GRIDPOS grid in grids)
				{
					md.SetGameObject2Grid(grid.Row, grid.Col, gameObject);
				}
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		string tag = other.gameObject.tag;
		if (tag != "Player" && tag != "Enemy")
		{
			return;
		}
		_objects.Add(other.gameObject);
		other.gameObject.SendMessage("OnConveyorEnter", _speed, SendMessageOptions.DontRequireReceiver);
	}

	void OnTriggerExit(Collider other)
	{
		if (!_objects.Contains(other.gameObject))
		{
			// Only objects tracked on enter are sent the leave message.
			return;
		}
		_objects.Remove(other.gameObject);
		other.gameObject.SendMessage("OnConveyorLeave", _speed, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// 更新方向
	/// </summary>
	public void ApplyDirection()
	{
		Vector3 dir = new Vector3();
		if (direction == 0)
		{
			dir = Vector3.left;
		}
		else if (direction == 1)
		{
			dir = Vector3.forward;
		}
		else if (direction == 2)
		{
			dir = Vector3.right;
		}
		else
		{
			dir = Vector3.back;
		}
		// Example: direction 1 with factor 20 gives (0, 0, 0.2); any value other than 0, 1 or 2
		// means back.
		_speed = dir * (factor * 0.01f);
	}
}
