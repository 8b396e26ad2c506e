/*
 * While this component is enabled, it marks the map grid cells covered by its object's solid
 * colliders as occupied by ObjectToRegister, or by this object when that field is empty. When
 * disabled, it clears those cells to null. In the endless tower the component removes itself in
 * Awake instead.
 */
using UnityEngine;
using COMMON;
using System.Collections.Generic;

/// <summary>
/// 用于非地图编辑器创建的静态障碍物，如边界与结束点，保护结束点等
/// 此类在游戏开始时进行静态障碍物标记，在游戏销毁时移除标记，如果动态隐藏显示的边界，也会进行标记和移除
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class StaticObstacle : MonoBehaviour 
{
    [Tooltip("要注册的对象，如果不填，默认为自身")]
    public GameObject ObjectToRegister = null;

	private List< GRIDPOS > _grids = null;
	private bool _isFirstTimeEnable = true;
	
    void Awake()
    {
		if( PointsSystem.instance != null && PointsSystem.instance.IsInEndlessTower() )	{
			Destroy( this );
		}
    }
	
	void Start()
	{
		// On first activation OnEnable fires before Start and returns early, so the first
		// registration happens here, after every Awake has run.
		_isFirstTimeEnable = false;
		OnEnable();
	}
	
	void OnEnable()
	{
		if( _isFirstTimeEnable ) { return; }
        MapData mapData = MapData.Instance;
        if (mapData != null)
        {
            Collider[] colliders = GetComponents<Collider>();
            if (colliders != null)
            {
                foreach (Collider collider in colliders)
                {
                    // Trigger colliders and disabled colliders do not claim grid cells.
                    if (!collider.isTrigger && collider.enabled)
                    {
                        GRIDPOS[] resultPos = mapData.CalculateColliderGrids(collider);
                        if (resultPos != null && resultPos.Length > 0)
                        {
                            if (_grids == null)
                            {
                                _grids = new List<GRIDPOS>();
                            }
                            _grids.AddRange(resultPos);
                        }
                    }
                }
            }
            if (_grids != null)
            {
                foreach (GRIDPOS pos in _grids)
                {
                    mapData.SetGameObject2Grid(pos.Row, pos.Col, ObjectToRegister == null ? gameObject : ObjectToRegister);
                }
            }
        }
	}
	
	void OnDisable()
	{
		MapData mapData = MapData.Instance;		
		if( mapData != null && _grids != null ) {
			foreach( GRIDPOS pos in _grids ) {
				mapData.SetGameObject2Grid( pos.Row, pos.Col, null );
			}
		}
	}
}
