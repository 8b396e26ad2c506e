/*
 * Lets a tank lock onto objects with configured tags, either on its own when one comes within
 * viewRadius or when hit by an attacker, and hands the locked target to PathFindAI and the
 * PlayMaker "PathFinding" bool. Init must run first: it decodes the config and builds the target
 * list once, from the objects that carry those tags at that moment. Update keeps trying to lock
 * while nothing is locked and, unless bLockToDeath, drops an active lock once the target leaves
 * the radius. OnDisable clears all of it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetLock : MonoBehaviour {
	
	private float 		viewRadius = 1.0f;  				// 套筒怪搜索距离
	private string[]	targetTags;							// 可搜索对象Tag列表
	private int[]		lockProbs;							// 对应Tag对象搜索概率, 数值范围限制在0~100
	private int			positiveProb;						// 套筒怪主动索敌触发概率  0~100
	private int			passiveProb;						// 套筒怪被动索敌触发概率	0~100
	private bool		bLockToDeath;						// 套筒怪是否死亡之前一直锁定
	private int			pathfindUpdateTime = 2;				// 寻路路径 更新频率	
	private enum LockType{									// 锁定类型
		Null		 = 0,
		PositiveLock = 1,
		PassiveLock	 = 2,
	};
	
	private List<GameObject>  _targetList	= new List<GameObject>();	// 可索敌对象列表
	private List<int>		 _lockProbList	= new List<int>();			// 索敌对象对应概率列表
	private GameObject		 _lockedTarget	= null;						// 锁定目标
	private LockType		 _lockType		= LockType.Null;			// 当前锁定类型
		
	/// <summary>
	/// Tags with objects keep their chance, scaled up by the share of tags that had none. Example:
	/// tags A 50 and B 50 with no B objects give total 50, ratio 2, and A becomes 100. Empty or
	/// zero-chance tags do not lower the total.
	/// </summary>
	private void InitTargetList () {
		int total = 100;
		for(int i = 0; i < targetTags.Length; i++)
		{
			if(targetTags[i] == string.Empty || lockProbs[i] == 0) continue;
			GameObject[] tempGameObjects = Common.FindGameObjectsWithTag(targetTags[i]);
			if(tempGameObjects.Length == 0)
			{
				total -= lockProbs[i];
			}
			for(int j = 0; j < tempGameObjects.Length; j++)
			{
				_targetList.Add(tempGameObjects[j]);
				_lockProbList.Add(lockProbs[i]);
			}
		}
		if(total != 100 && total > 0)
		{
			float ratio = 100.0f / total;
			for(int i = 0; i < _lockProbList.Count; i++)
			{
				_lockProbList[i] = (int)(_lockProbList[i] * ratio);
			}
		}
	}
	
	/// <summary>
	/// LockProb must be at least as long as aszTargetTag. The target list is appended to, so a
	/// second Init before OnDisable adds the same objects again.
	/// </summary>
	public void Init(conf.ResTankTargetLock config)
	{
		targetTags = new string[config.aszTargetTag.Length];
		lockProbs = new int[config.LockProb.Length];
		for(int i = 0; i < config.aszTargetTag.Length; i++)
		{
			targetTags[i] = System.Text.Encoding.UTF8.GetString(config.aszTargetTag[i]);
			lockProbs[i] = config.LockProb[i];
		}
		viewRadius = (float)config.chViewRadius;
		positiveProb = config.nPositiveProb;
		passiveProb = config.nPassiveProb;
		bLockToDeath = (config.chLockToDeath == 1);
		pathfindUpdateTime = config.chPathfindTime;
		InitTargetList();
	}
	
	void OnDisable()
	{
		viewRadius = 1.0f;

		positiveProb	   = 0;
		passiveProb		   = 0;
		bLockToDeath	   = false;
		pathfindUpdateTime = 2;
		
		_lockedTarget = null;
		_lockType	  = LockType.Null;
		if(_targetList != null)
		{
			_targetList.Clear();
		}
		if(_lockProbList != null)
		{
			_lockProbList.Clear();
		}
	}
	// Update is called once per frame
	void Update () {
		if(_lockedTarget == null || !_lockedTarget.activeInHierarchy)
		{
			CheckPositiveTrigger();
		}
		else if(!bLockToDeath)
		{
			CheckTargetLost();
			
		}
	}
	
	// 检查外部攻击对象
	public void CheckPassiveTrigger(GameObject attacker)
	{
		// The attacker must pass passiveProb, then the chance of the first tag it matches; for
		// example, passiveProb 30 passes when Random.Range(0, 100) returns 0–29.
		if(attacker == null || Random.Range(0, 100) >= passiveProb || PlayerTankCreate.instance.HasBuffNeedToStopUpdate(gameObject)) return;
		for(int i = 0; i < targetTags.Length; i++)
		{
			if(attacker.CompareTag(targetTags[i]) && Random.Range(0, 100) < lockProbs[i])
			{
				LockTarget(attacker, LockType.PassiveLock);
				return;
			}
		}
	}
	// 主动锁定触发
	private void CheckPositiveTrigger()
	{
		if(PlayerTankCreate.instance.HasBuffNeedToStopUpdate(gameObject)) return;
		foreach(GameObject target in _targetList)
		{
			// Both rolls repeat every frame for every target in range, so a lock becomes near
			// certain after a few frames even with low values.
			if(target != null 
                && target.activeInHierarchy
				&& IsTargetInSight(target) 
				&& Random.Range(0, 100) < _lockProbList[_targetList.IndexOf(target)] 
				&& Random.Range(0, 100) < positiveProb)
			{
				LockTarget(target, LockType.PositiveLock);
				return;
			}
		}
	}
	// 检查视线中是否还有索定目标
	private void CheckTargetLost()
	{
		if(PlayerTankCreate.instance.HasBuffNeedToStopUpdate(gameObject)) return;
		// A passive lock becomes active once the target is in range, so from then on it is dropped
		// when the target leaves; a passive lock on a target out of range is kept.
		if(IsTargetInSight(_lockedTarget))
		{
			if(_lockType == LockType.PassiveLock)
			{
				_lockType = LockType.PositiveLock;
			}
		}
		else if(_lockType == LockType.PositiveLock)
		{
			UnlockTarget();
		}
	}
	// 是否在视线中
	private bool IsTargetInSight(GameObject target)
	{
		// Distance uses localPosition with y flattened, so both objects need the same parent for
		// it to be a world distance.
		Vector3 thisPos = gameObject.transform.localPosition;
		Vector3 targetPos = target.transform.localPosition;
		thisPos.y = 0;
		targetPos.y = 0;
		return Vector3.Distance(thisPos, targetPos) <= viewRadius;
	}
	
	
	private void LockTarget(GameObject target, LockType lockType)
	{
		_lockedTarget = target;
		_lockType = lockType;
		ActiveFindPath();
	}
	
	private void UnlockTarget()
	{
		_lockedTarget = null;
		_lockType = LockType.Null;
		DeactiveFindPath();
	}
	
	private void ActiveFindPath()
	{
		// PathFindAI is added on first use and reused afterwards.
		PathFindAI findAI = gameObject.GetComponent<PathFindAI>();
		if(findAI == null)
		{
			findAI = gameObject.AddComponent<PathFindAI>();
		}
		findAI.targetObject = _lockedTarget;
		findAI.enabled = true;
		findAI.updateTime = pathfindUpdateTime;
		SwitchPMPathFind(true);
	}
	
	private void DeactiveFindPath()
	{
		PathFindAI findAI = gameObject.GetComponent<PathFindAI>();
		if(findAI == null) return;
		findAI.targetObject = null;
		findAI.enabled = false;
		SwitchPMPathFind(false);
	}
	
	private void SwitchPMPathFind(bool bActive)
	{
		PlayMakerFSM pmFSM = gameObject.GetComponent<PlayMakerFSM>();
		TankAction tankAction = gameObject.GetComponent<TankAction>();
		if(pmFSM != null)
		{
			// Requires a TankAction component whenever a PlayMakerFSM is present.
			pmFSM.FsmVariables.GetFsmBool("PathFinding").Value = bActive;
			tankAction.SendEventToFSM("EnemyAI", "SwitchState", false);
		}
	}
}
