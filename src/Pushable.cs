/*
 * Crate that slides exactly one grid cell when a qualifying tank bumps it. OnCollisionEnter turns
 * the contact normal into an axis direction, and Move checks the way ahead with MapData line casts
 * and starts the slide. FixedUpdate drives the rigidbody until one unit is covered, then Stop
 * snaps x and z to whole numbers. The crate's MapData cells are cleared while it slides and
 * registered again when it stops, so map queries only see it at rest.
 */
using UnityEngine;

/// <summary>
/// 可以推动的东西，比如箱子
/// </summary>
public class Pushable : MonoBehaviour 
{
	//被这个箱子撞飞的坦克
	[HideInInspector]
	public TankAction PushedByTank;

	[Tooltip("被撞后反弹的初始速度，建议>4")]
	public float InitialSpeed = 5f;

	private Vector3 _speed;//当前移动的速度
	private float _dist;//已移动的距离
	private MapData _mapData;

    // Use this for initialization
    void Start () 
	{
		PushedByTank = null;
		_speed = Vector3.zero;

		_mapData = MapData.Instance;
		RegisterMapData(gameObject);
	}
	
	void FixedUpdate() 
	{
		// Zero speed means the crate is at rest; Stop then runs on every step, which keeps its
		// cells registered and PushedByTank cleared.
		if(Mathf.Approximately(_speed.sqrMagnitude, 0))
		{
			Stop();
			return;
		}

		Vector3 offset = _speed * Time.fixedDeltaTime;
		_dist +=  offset.magnitude;
		
		// _dist adds up step lengths; with InitialSpeed 5 and a 0.02 s step the crate moves 0.1
		// per step and stops after ten steps.
		if(_dist >= 1)
		{
			Stop();
			//方块走一格后停止，这时需要修正位置
			offset = transform.position;
			offset.x = Mathf.Round(offset.x);
			offset.z = Mathf.Round(offset.z);
			transform.position = offset;
		}
		else
		{
			//要用速度而不是位置来做是考虑要做平滑移动
			rigidbody.velocity = _speed;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.contacts  == null || other.contacts.Length == 0)
		{
			return;
		}

		if(other.gameObject.tag != "Player")
		{
			//撞到墙停掉
			if(_speed.sqrMagnitude > 0.1f)
			{
				_dist = 0;
				rigidbody.velocity = _speed = Vector3.zero;
			}
			return;
		}

		TankAction ta = other.gameObject.GetComponent<TankAction>();
		if(ta == null)
		{
			return;
		}

		//如果箱子还在移动而且上一个推动它的坦克与现在的这个坦克不同则继续运动
		if(_speed.sqrMagnitude > 0.1f && PushedByTank == ta)
		{
			return;
		}

		Vector3 normal = other.contacts[0].normal;
		//由于碰撞面不一定是非常的垂直和水平，这里再做下矫正
		normal = COMMON.MapHelper.Convert2UntiVector(normal);

		//这种情况下才做出“推”的效果
		if(TriggeredByPlayer(ta) && Move(normal))
		{
			ta.Stop();
			PushedByTank = ta;
			SyncAction2Server(normal);
		}
	}

	public bool Move(Vector3 dir)
	{
		if(_mapData == null)
		{
			return false;
		}
		Vector3 start = transform.position;
		Vector3 end = start + dir;
		float dist = 0;
		string tag = string.Empty;

		//1*1和2*2箱子调用不同的碰撞检测
		if(Mathf.Approximately(collider.bounds.size.x, 1f))
		{
			if(_mapData.Linecast(start, end, out dist, out tag))
			{
				return false;
			}
		}
		//2（排）*1（列）的箱子要用三条射线进行检测
		else if(Mathf.Approximately(collider.bounds.size.x, 2f))
		{
			// For left or right pushes, two rays start half a unit ahead of the centre and 0.5 to
			// either side in z, and each reaches two units further; up or down pushes offset the
			// two rays in x instead.
			if(dir == Vector3.left || dir == Vector3.right)
			{
				start = transform.position + dir * 0.5f;
				start.z -= 0.5f;
				end = start + dir * 2;
				if(_mapData.Linecast(start, end, out dist, out tag))
				{
					return false;
				}
				
				start.z ++;
				end = start + dir * 2;
				if(_mapData.Linecast(start, end, out dist, out tag))
				{
					return false;
				}
			}
			else
			{
				//1（排）*2（列）的箱子(上面那种箱子转90°)
				start = transform.position + dir * 0.5f;
				start.x -= 0.5f;
				end = start + dir * 2;
				if(_mapData.Linecast(start, end, out dist, out tag))
				{
					return false;
				}

				start.x ++;
				end = start + dir * 2;
				if(_mapData.Linecast(start, end, out dist, out tag))
				{
					return false;
				}
			}
		}
		//3*3的箱子暂时不做判断
		else
		{
			Debug.LogError("不支持大于2*2大小的箱子");
			return false;
		}
		
		_speed = InitialSpeed * dir;
		_dist = 0;
		rigidbody.velocity = _speed;
		// Clearing the crate's cells while it moves stops the grid from reporting it at its old
		// place; Stop registers it again at the new one.
		RegisterMapData(null);
		return true;
	}

	public void Stop()
	{
		PushedByTank = null;
		rigidbody.velocity = _speed = Vector3.zero;
		_dist = 0;
		RegisterMapData(gameObject);
	}
	
	private void RegisterMapData(GameObject go)
	{
		if(_mapData != null)
		{
			// Each in-map cell covered by the collider is set to go, so null clears the crate from
			// the grid and gameObject puts it back.
			COMMON.GRIDPOS[] grids = _mapData.CalculateColliderGrids(collider);
			if(grids != null)
			{
				foreach(COMMON.GRIDPOS g in grids)
				{
					if(!_mapData.IsValidGrid(g))
					{
						continue;
					}
					_mapData.SetGameObject2Grid(g.Row, g.Col, go);
				}
			}
		}
	}

	/// <summary>
	/// 这个触发器触发条件是本地坦克
	/// </summary>
	/// <returns><c>true</c>, if triggered was playered, <c>false</c> otherwise.</returns>
	/// <param name="ta">推动箱子的坦克</param>
	private bool TriggeredByPlayer(TankAction ta)
	{
		bool bMustBeLocal = true;
		
		bool bIsLocalTank = false;
		if (ta != null)
		{
			bIsLocalTank = ta.isLocalTank;
		}
		// Outside PvP any tank can push; in PvP only the local tank can.
		return (!BattleFieldControl.bIsPvpMode || (bIsLocalTank == bMustBeLocal));
	}
	
	private void SyncAction2Server(Vector3 dir)
	{
		if(BattleFieldControl.bIsPvpMode)
		{
			CPlayerSystem sys = CGameRoot.GetGameSystem<CPlayerSystem>();
			if(sys != null)
			{
				Vector3 faceDir = dir;
				sys.SendObjectMoveMsg(cs.GAMEOBJ_TYPE.OBJTYPE_BOX, 
				                      transform.position, faceDir, InitialSpeed);
			}
		}
	}
}
