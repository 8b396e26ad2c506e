/*
 * Turns a weapon config record, looked up by ID in ResCtrlSystem, into a name, a per-direction
 * ammo count, a direction list and an AttrData of ammo attributes. CreateAmmo spawns shells from
 * the AmmoObjCache pool or by loading the prefab, using model paths the static constructor
 * collects once for all weapons. Tracking mode is set from outside and read when shells are set
 * up. A static map counts the shells created per owner object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using cs;
using COMMON;

public class WeaponMode 
{
	//armor info
	int iID;
	string strName;
	public AttrData ammoAttr;
	
	//shoot info
	int iAmmoCountPerDir;
	ArrayList AmmoDirList;

	/// <summary>
	/// Filled once by the static constructor; left empty if ResCtrlSystem is missing then, and
	/// Dictionary.Add throws if the config repeats an ID.
	/// </summary>
	static Dictionary<int, string> ammoPath = new Dictionary<int, string>();

	//is track
	private bool m_Track = false;
	private GameObject m_TrackObject = null;
	
	/// <summary>
	/// Only shells created with an obj argument are counted; GetAmmoCountFromObj returns 0 for
	/// objects never passed.
	/// </summary>
	static Dictionary<GameObject, int> obj2AmmoCount = new Dictionary<GameObject, int>();
	
	public WeaponMode(int ID)
	{
		SetWeaponMode(ID);
	}
	static WeaponMode()
	{
		ResCtrlSystem _resctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
		if (null == _resctrl)
			return;
		int num = _resctrl.resWeapon.GetCount();
		conf.ResWeapon info = null;
		for (int i = 0; i < num; ++i)
		{
			info = _resctrl.resWeapon.GetRecordByIndex(i);
			if (info == null)
				continue;
			ammoPath.Add(info.iID, Common.ByteToString(info.szAmmoModelPath));
		}
	}
	public int id
	{
		get
		{ return iID; }
	}
	public string name
	{
		get
		{ return strName; }
	}
	public int ammoCountPerDir
	{
		get 
		{ return iAmmoCountPerDir; }
	}
	public ArrayList ammoDirList
	{
		get 
		{ return AmmoDirList; }
	}
	

	public static int GetAmmoCountFromObj(GameObject go)
	{
		int count = 0;
		if (obj2AmmoCount.ContainsKey(go))
		{
			count = obj2AmmoCount[go];
		}
		
		return count;
	}
	
	public void SetTrackMode(bool isTrack, GameObject go)
	{
		m_Track = isTrack;
		m_TrackObject = go;
	}
	
	public bool IsTrackAmmo()
	{
		return m_Track;
	}
	
	public GameObject GetTrackGameobject()
	{
		return m_TrackObject;
	}
	
	/// <summary>
	/// Defaults to true; only false when SrcType's wipe record lists TarType with iWipe 0. The
	/// first matching entry decides, and a missing record gives true.
	/// </summary>
	public static bool IsWipeSrcByTar(int SrcType, int TarType)
	{
		bool bRet = true;
		ResCtrlSystem resctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
		conf.ResWeaponWipe res = resctrl.resWeaponWipe.GetRecord(SrcType);
		if (res != null)
		{
			for (int i = 0; i < res.astRelation.Length; ++i)
			{
				if (TarType == res.astRelation[i].iWeaponID)
				{
					if (res.astRelation[i].iWipe == 0)
					{
						bRet = false;
					}
					break;
				}
			}
		}
		return bRet;
	}
	
	public void SetWeaponMode(int ID)	
	{	
		ResCtrlSystem _resctrl = CGameRoot.GetGameSystem<ResCtrlSystem>();
		if (null == _resctrl)
			return;
		conf.ResWeapon resInfo = _resctrl.resWeapon.GetRecord(ID);
		if (resInfo == null)
		{
			return;
		}
		iID = ID;
		strName = Common.ByteToString(resInfo.szName);
		iAmmoCountPerDir = resInfo.chAmmoCountPerDir;
		// Counts 11 to 19 become 1 to 9, so 13 becomes 3; 20 and above keep the rows-times-ten
		// encoding, so 23 means 2 rows of 3.
		if (iAmmoCountPerDir > 10 && iAmmoCountPerDir < 20)
		{
			iAmmoCountPerDir -= 10;
		}
		
		AmmoDirList = new ArrayList();
		for(int i =0; i < resInfo.szAmmoDirList.Length;i++)
		{
			// Digits 0 to 3 are appended; a 9 replaces the whole list and stops reading, so "019"
			// gives just 9; non-digits give -1 and are skipped.
			int num = (int)Char.GetNumericValue((char)resInfo.szAmmoDirList[i]);
			if (num >=0 && num < 4)
			{
				AmmoDirList.Add(num);
			}
			else if (num == 9)//focus
			{
				AmmoDirList.Clear();
				AmmoDirList.Add(num);
				break;
			}
		}
		InitAmmoAttr(resInfo.iID,
		             resInfo.chWeaponType, 
		             resInfo.iAmmoSpeed,
		             resInfo.iAmmoCD,
		             resInfo.iAttackRatio, 
		             resInfo.iAntiDefendRatio, 
		             resInfo.iShootDis,
		             resInfo.iDamageLevel,
		             resInfo.chIgnoreMapdata,
		             resInfo.chWipeAmmo,
		             resInfo.iSelfGetBuffID,
		             resInfo.iTargetGetBuffID,
		             resInfo.iExplosionID);
	}
	
	public void InitAmmoAttr(int idWeapon, int type, int ammoSpeed, int ammoCD, int attackRatio, int antiDefendRatio, int shootRange, int damageLevel, int isIgnoreMapdata, int isAmmoCanBeWipe, int iSelfGetBuffID, int iTargetGetBuffID, int iExplosionID)
	{
		ammoAttr = new AttrData();
		ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_ID] = idWeapon;
		ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_TYPE] = type;
		ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_IS_IGNORE_MAPDATA] = isIgnoreMapdata;
		ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_IS_CAN_WIPE] = isAmmoCanBeWipe;
		ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_SELF_GET_BUFF] = iSelfGetBuffID;
		ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_HIT_TARGET_BUFF] = iTargetGetBuffID;
		ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_EXPLOSION_ID] = iExplosionID;

		// These values are stored as additive units tagged with the ammo's own source, not written
		// directly like the fields above.
		ammoAttr.SetAttrUnitValue(cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD, cs.ATTR_UNIT_SOURCE_TYPE.AMMO_SELF_ATTR, 0, cs.ATTR_CALC_TYPE.ADD_CALC_TYPE, ammoCD);
		ammoAttr.SetAttrUnitValue(cs.BASE_ATTR_TYPE.ATTR_AMMO_DAMAGE_LEVEL, cs.ATTR_UNIT_SOURCE_TYPE.AMMO_SELF_ATTR, 0, cs.ATTR_CALC_TYPE.ADD_CALC_TYPE, damageLevel);
		ammoAttr.SetAttrUnitValue(cs.BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_RANGE, cs.ATTR_UNIT_SOURCE_TYPE.AMMO_SELF_ATTR, 0, cs.ATTR_CALC_TYPE.ADD_CALC_TYPE, shootRange);
		ammoAttr.SetAttrUnitValue(cs.BASE_ATTR_TYPE.ATTR_AMMO_ANTIDEFEND_RATIO, cs.ATTR_UNIT_SOURCE_TYPE.AMMO_SELF_ATTR, 0, cs.ATTR_CALC_TYPE.ADD_CALC_TYPE, antiDefendRatio);
		ammoAttr.SetAttrUnitValue(cs.BASE_ATTR_TYPE.ATTR_AMMO_ATTACK_RATIO, cs.ATTR_UNIT_SOURCE_TYPE.AMMO_SELF_ATTR, 0, cs.ATTR_CALC_TYPE.ADD_CALC_TYPE, attackRatio);
		ammoAttr.SetAttrUnitValue(cs.BASE_ATTR_TYPE.ATTR_AMMO_SPEED, cs.ATTR_UNIT_SOURCE_TYPE.AMMO_SELF_ATTR, 0, cs.ATTR_CALC_TYPE.ADD_CALC_TYPE, ammoSpeed);
	}
	
	/// <summary>
	/// Example: 3 per direction with 4 directions gives 12; 23 with 2 directions gives 2 × 3 × 2 =
	/// 12.
	/// </summary>
	public int GetAmmoCount()
	{
		int ammoRow = iAmmoCountPerDir / 10;
		int ammoCol = iAmmoCountPerDir % 10;
		if (ammoRow < 1)
		{
			return iAmmoCountPerDir * AmmoDirList.Count;
		}
		else 
		{
			return ammoRow * ammoCol * AmmoDirList.Count;
		}
	}
	
	public bool IsCommonWeapon()
	{
		return 1001 == iID;
	}
	
	public GameObject CreateAmmo(Vector3 pos, Quaternion q, GameObject obj = null)
	{
		string strAmmo = null;
		// Unknown IDs use weapon 1001's model; if 1001 is also absent the indexer throws
		// KeyNotFoundException.
		if(!ammoPath.TryGetValue (id, out strAmmo))
		{
			strAmmo = ammoPath[1001];
		}
		GameObject ammo = null;

		// A pooled spawn is only tried when the pool holds this path; otherwise the prefab is
		// loaded under Prefabs/Ammos.
		if(PathologicalGames.PoolManager.Pools.ContainsKey("AmmoObjCache"))
		{
			PathologicalGames.SpawnPool pool = PathologicalGames.PoolManager.Pools["AmmoObjCache"];
			if(pool != null && pool.prefabs != null && pool.prefabs.ContainsKey(strAmmo))
			{
				Transform objTr = pool.Spawn(strAmmo,pos,q,BattleFieldControl.FIRE_ROOT);
				if (objTr != null)
				{
					Common.ResetDestroyerForPool(objTr, pool);
					ammo = objTr.gameObject;
				}
			}
		}
		
		if(ammo == null)
		{
			ammo = MapHelper.LoadResource("Prefabs/Ammos/" + strAmmo, pos, q, BattleFieldControl.FIRE_ROOT);
		}
		if (null == ammo)
		{
			return null;
		}
		// A null ammoAttr counts as explosion ID 0, which attaches no explosion range.
		int explandid = ammoAttr != null ? ammoAttr[cs.BASE_ATTR_TYPE.ATTR_AMMO_EXPLOSION_ID] : 0;
		if (explandid > 0)
		{
			HitExplosionRange.InitExplosionRange(ammo,explandid);
		}
		if (ammo.collider != null)
		{
			ammo.collider.isTrigger = true;
		}
		if (obj != null)
		{
			if (obj2AmmoCount.ContainsKey(obj))
			{
				obj2AmmoCount[obj] += 1;
			}
			else
			{
				obj2AmmoCount[obj] = 1;
			}
		}
		
		return ammo;
	}
}
