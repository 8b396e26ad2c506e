/*
 * Steers a tank toward targetObject with A* path finding, mixed with phases of the tank's own FSM
 * behaviour. Every pathFindUpdateTime seconds it recomputes a path and sends the first step's
 * direction to the EnemyAI FSM. After randFreq searches it turns the FSM's PathFinding flag off
 * for one interval, then back on. Updates pause while a stopping buff is on the tank.
 */
using UnityEngine;

public class PathFindAI : MonoBehaviour
{
	private int iPathFindCount;

	/// <summary>
	/// 是否清除路障
	/// </summary>
	[Tooltip("是否清除路障")]
	public  bool bClearRoad;
	private AStarPathFind 	PathFind;
	private GameObject 		TargetObject;
	private float			_pathFindLastTime;

	/// <summary>
	/// 寻路随机频率，N次算法寻路插入一次随机寻路
	/// </summary>
	[Tooltip("寻路随机频率，N次算法寻路插入一次随机寻路")]
	public	 int			randFreq = 5;

	private float 			pathFindUpdateTime = 2.0f;
	
	public AStarPathFind pathfind{
		get{return PathFind;}
	}
	
	public GameObject targetObject
	{
		set
		{
			TargetObject = value;
		}
	}
	
	public float updateTime
	{
		set
		{
			pathFindUpdateTime = value;
		}
	}
	
	void Awake()
	{
		PathFind = new AStarPathFind();
		// bClearRoad is copied only once, so later changes to the field don't reach PathFind.
		PathFind.bClearRoad = bClearRoad;
	}

	void Start () 
	{
		if (PathFind != null)
		{
			PathFind.owner = gameObject;
			PathFind.MapObj = COMMON.MapHelper.GetMapData();
		}	
	}
	
	void Update()
	{
		if (PlayerTankCreate.instance.HasBuffNeedToStopUpdate(gameObject))
 		{
			return ;
		}
		if (Time.timeSinceLevelLoad - _pathFindLastTime >= pathFindUpdateTime)
		{			
			// With randFreq 5 the count goes from 0 to 5 over five searches. The sixth interval
			// turns path finding off and sets the count to -1. The next interval turns it back on
			// and searches, starting again from 0.
			if  (iPathFindCount < randFreq)
			{
				if (iPathFindCount == -1)
				{
					SwitchAIState(true);
				}
				iPathFindCount++;
				DoPathFind();
			}
			else
			{
				iPathFindCount = -1;
				_pathFindLastTime = Time.timeSinceLevelLoad;
				SwitchAIState(false);
			}	
		}
	}
	
	private void SwitchAIState(bool bPathFind)
	{
		PlayMakerFSM fsm = gameObject.GetComponent<PlayMakerFSM>();
		TankAction	action = gameObject.GetComponent<TankAction>();
		if (fsm != null)
		{
			fsm.FsmVariables.GetFsmBool ("PathFinding").Value = bPathFind;
			action.SendEventToFSM ("EnemyAI", "SwitchState", false);			
		}
	}

	void OnEnable()
	{
		DoPathFind ();
	}

	private void DoPathFind()
	{
		if (TargetObject != null)
		{
			AutoFindPath(transform.position, TargetObject.transform.position);         
			_pathFindLastTime = Time.timeSinceLevelLoad;
			// A path needs at least two nodes to give a step direction.
			if (PathFind.path.Count > 1)
			{
				FaceDirection dir = PathFind.path[0].GetDir(PathFind.path[1]);
				ChangeDirByPath(dir);
			}
		}	
	}

	public void AutoFindPath(Vector3  Start , Vector3 End)
	{
		PathFind.AStarPathFinding(Start, End);
	}
	
	private void ChangeDirByPath(FaceDirection  dir)
	{
		TankAction action = gameObject.GetComponent<TankAction>();
		if (action != null && dir != FaceDirection.Invalid)
		{				
			PlayMakerFSM fsm = Common.GetFSM(gameObject,"EnemyAI");	
			fsm.FsmVariables.GetFsmInt ("MovingDirection").Value = (int)dir;
			action.SendEventToFSM ("EnemyAI", "ChangeDir", false);
		}		
	}
}
