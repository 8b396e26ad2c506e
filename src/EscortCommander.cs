/*
 * Spawns up to two escort tanks beside the owning tank from the current fight tank role's raider
 * list, and ties their lifetime to this component. Awake turns the component off outside the
 * endless tower, and Start then finds the partner-1 and partner-2 raiders, builds each with
 * CreateEscort and broadcasts "OnAllEscrotCreate". Enabling reactivates existing escorts,
 * disabling sets their state to Die, and destroying this component destroys their objects.
 */
using UnityEngine;
using cs;

public class EscortCommander : MonoBehaviour
{
	private TankEscortWithAI _left;
	private TankEscortWithAI _right;

	/// <summary>
	/// Returns null when neither escort exists; otherwise a two-slot array with the left escort at
	/// 0 and the right at 1, where a missing side is a null slot.
	/// </summary>
	public GameObject[] GetEscortList()
	{
		if (_left == null && _right == null)
		{
			return null;
		}
		
		return new GameObject[]{
			_left ? _left.gameObject : null,
			_right ? _right.gameObject : null
		};
	}
	
	void Awake()
	{
		// Unity runs Start only once a component is enabled, so a component disabled here spawns
		// no escorts until it is enabled again.
		if(PointsSystem.instance != null && !PointsSystem.instance.IsInEndlessTower())
			enabled = false;
		_left = null;
		_right = null;
	}
	
	void Start()
	{
		CTankRoleSystem pSys = CGameRoot.GetGameSystem<CTankRoleSystem>();
		TankRoleDB stTankRoleDB = pSys.GetCurFightTankRoleInfo();
		// Without role data or a raider list, the method returns before the broadcast.
		if (stTankRoleDB == null || stTankRoleDB.bRaiderNum == 0 || stTankRoleDB.astRaiderList == null)
		{
			return;
		}
		
		if (_left == null)
		{
			// bRaiderNum is used as the bound on astRaiderList, and only the first PARTNER_1 match
			// is taken.
			for (int i = 0; i < stTankRoleDB.bRaiderNum; ++i)
			{
				if (stTankRoleDB.astRaiderList[i].chRaiderRole == (int)conf.ResRaiderRole.RES_RAIDER_PARTNER_1)
				{
					_left = CreateEscort(stTankRoleDB.astRaiderList[i].iID, true);
					break;
				}
			}
		}
		
		if (_right == null)
		{
			for (int i = 0; i < stTankRoleDB.bRaiderNum; ++i)
			{
				if (stTankRoleDB.astRaiderList[i].chRaiderRole == (int)conf.ResRaiderRole.RES_RAIDER_PARTNER_2)
				{
					_right = CreateEscort(stTankRoleDB.astRaiderList[i].iID, false);
					break;
				}
			}
		}
		
		// Sent even when no partner raider matched.
		Messenger.Broadcast("OnAllEscrotCreate");
	}
	
	void OnEnable()
	{
		if (_left != null)
		{
			NGUITools.SetActive(_left.gameObject, true);
		}
		if (_right != null)
		{
			NGUITools.SetActive(_right.gameObject, true);
		}
	}
	
	void OnDisable()
	{
		// Escorts are not destroyed here; OnEnable reactivates their objects.
		if (_left != null)
		{
			_left.CurrentState = TankEscortWithAI.StateMode.Die;
		}
		if (_right != null)
		{
			_right.CurrentState = TankEscortWithAI.StateMode.Die;
		}
	}
	
	void OnDestroy()
	{
		
		if (_left != null)
		{
			GameObject.Destroy(_left.gameObject);
			_left = null;
		}
		if (_right != null)
		{
			GameObject.Destroy(_right.gameObject);
			_right = null;
		}
	}
	
	/// <summary>
	/// Loads the escort prefab 3 units to the left or right along world x (owner at x=10 gives x=7
	/// for left), then targets this transform. Attributes, weapon, model and skill are set only
	/// when a raider record exists for id.
	/// </summary>
	TankEscortWithAI CreateEscort(int id, bool left)
	{
		
		string path = "Prefabs/TankPrefabs/SelfEscort";
		Vector3 offset = new Vector3(left ? -3f : 3f, 0, 0);
		GameObject go = COMMON.MapHelper.LoadResource(path, transform.position + offset, null);
		TankEscortWithAI escort = go.GetComponent<TankEscortWithAI>();
		
		escort.Target = transform;
		escort.LeftSide = left;
		escort.Is8Dir = true;
		CSoldierSystem pSys = CGameRoot.GetGameSystem<CSoldierSystem>();
		ResCtrlSystem pRegisterSys = CGameRoot.GetGameSystem<ResCtrlSystem>();
		conf.ResRaider raider = pRegisterSys.resRaider.GetRecord(id);
		if (raider != null)
		{
			TankBase ta = go.GetComponent<TankBase>();
			SoldierData pSelfEscortData = pSys.GetActiveDataByID(id);
			ta.InitEscortAttr(pSelfEscortData);
			
			escort.WeaponID = raider.iWeaponID;
			
			path = Common.ByteToString(raider.szModelName);
			GameObject model = COMMON.MapHelper.LoadResource(path, Vector3.zero, go.transform);
			if (model != null)
			{
				model.name = "Model";
				model.layer = go.layer;
				model.transform.localPosition = Vector3.zero;
				// Reuses an existing EscrotSkill or adds one, and sets it up only when the model
				// loaded.
				EscrotSkill skill = go.GetComponent<EscrotSkill>();
				if (skill == null)
				{
					skill = go.AddComponent<EscrotSkill>();
				}
				skill.InitEscrotSkill(id, left);
			}
			
		}
		
		return escort;
	}
}
