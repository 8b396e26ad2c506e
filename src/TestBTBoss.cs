/*
 * testBtBoss logs its Unity lifecycle callbacks. In Start it spawns the local player tank at the
 * position of the "Player1" object through a coroutine, adds three attribute boosts to the
 * player's attribute data, and then starts game-safe and custom-script setup. The coroutine acts
 * only when GameManager's m_bAutoMakeSelf is set. It plays a birth effect and loads the tank
 * inactive, waits one second, attaches the model, and waits one second more. It then configures,
 * activates and broadcasts the tank.
 */
using UnityEngine;
using System.Collections;
using System;
using cs;
using COMMON;

public class testBtBoss : MonoBehaviour {
	// Use this for initialization
	void Awake () {
        Log.Debug("script awake");
    }

    void OnEnable()
    {
        Log.Debug("script onenable");
    }

    void OnDisable()
    {
        Log.Debug("script onDisable");
    }

	void Start () {

		Log.Debug("script onStart");

        // GameObject.Find needs an object named Player1 to exist here.
        Vector3 position = GameObject.Find("Player1").transform.position;

		// The coroutine runs to its first yield before Start continues. The attribute units below
		// are set before InitTankAttrFromPlayerSystem runs about two seconds later.
		StartCoroutine(CreatePlayerTank(position, 0, null));

        AttrData attrData = CPlayerSystem.instance.GetAttrData();
        if (attrData != null)
        {
            //暴击
            AttrUnit unit = new AttrUnit();
            // The same unit is refilled before each SetAttrUnitValue call.
            unit.nAttrBaseID = (short)BASE_ATTR_TYPE.ATTR_TANK_CRIT;
            unit.iValue = 30;
            unit.chAttrCalcType = (sbyte)ATTR_CALC_TYPE.ATTR_CALC_ADD;
            unit.chAttrSrcType = (sbyte)FIGHT_ATTR_SOURCE_TYPE.ATTR_SOURCE_MAIN_TANK;

            attrData.SetAttrUnitValue(unit);

            //攻击加成
            unit.nAttrBaseID = (short)BASE_ATTR_TYPE.ATTR_TANK_ATTACK_MUL;
            unit.iValue = 100;
            unit.chAttrCalcType = (sbyte)ATTR_CALC_TYPE.ATTR_CALC_ADD;
            unit.chAttrSrcType = (sbyte)FIGHT_ATTR_SOURCE_TYPE.ATTR_SOURCE_MAIN_TANK;

            attrData.SetAttrUnitValue(unit);

            //生命加成
            unit.nAttrBaseID = (short)BASE_ATTR_TYPE.ATTR_TANK_MAXHP_MUL;
            unit.iValue = 400;
            unit.chAttrCalcType = (sbyte)ATTR_CALC_TYPE.ATTR_CALC_ADD;
            unit.chAttrSrcType = (sbyte)FIGHT_ATTR_SOURCE_TYPE.ATTR_SOURCE_MAIN_TANK;

            attrData.SetAttrUnitValue(unit);
        }

		if (CGameSafe.instance != null)
		{
			CGameSafe.instance.InitGameSafe();
		}

        PointsSystem.instance.LoadCurrCustomScript();
	}
	// Update is called once per frame
	void Update () {
	
	}
    void senddie()
    {
    }

	IEnumerator CreatePlayerTank(Vector3 position, int iReviveType, Action<GameObject> result)
	{
		if (GameManager.instance.m_bAutoMakeSelf)
		{
			bool bInEndless = PointsSystem.instance.IsInEndlessTower();
			GameObject tankBirthEffect = null;
			// The endless birth effect is used only inside the endless tower with revive type
			// OriginBorn; any other case uses the normal self-born effect.
			bool bEndlessBorn = bInEndless && iReviveType == (int)ReviveType.OriginBorn;

			if (bEndlessBorn)
			{
				tankBirthEffect = MapHelper.LoadResource("Effect/Born/TankBorn_001", position, null);
			}
			else
			{
				tankBirthEffect = MapHelper.LoadResource("Effect/Born/SelfBorn", position, null);
				// On the normal path the birth sound plays at once; on the endless path it plays
				// after activation.
				AudioManager.instance.PlayEffectSoundByType (ClipType.SELFBORN, false);
			}

			//GameRes load tank model
			GameObject goTank = MapHelper.LoadResource("Prefabs/TankPrefabs/SelfTank", position, null);

			//init tank account
			goTank.SetActive(false);
			// The tank stays inactive through both waits, so its components are configured before
			// they run.
			goTank.name = "Player";

            //create
			PlayerTankCreate.instance = new PlayerTankCreate();
			PlayerTankCreate.instance.SelfTank = goTank;

			yield return new WaitForSeconds(1.0f);
            
			//init tank model
			Transform parent = goTank.transform.FindChild("model");
			InitTankModel(parent);

			yield return new WaitForSeconds(1.0f);

			//init self tank
			TankAction tankAction = goTank.GetComponent<TankAction>();
			tankAction.isLocalTank = true;
			tankAction.weaponModeID = CTankRoleSystem.instance.GetCurWeaponID();

			TankBase tankBase = goTank.GetComponent<TankBase>();
			tankBase.InitTankAttrFromPlayerSystem();
		
			// These HP values are set after InitTankAttrFromPlayerSystem, so they replace whatever
			// values it assigned.
			tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] = 9990;
			tankBase.AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP] = 9999;

			MapHelper.LoadResource ("Effect/Born/SelfBornSplash", position, null);


			goTank.SetActive(true);
            
            //create
            PlayerTankCreate.instance = new PlayerTankCreate();
            PlayerTankCreate.instance.SelfTank = goTank;

            //after create
            if(bEndlessBorn)
            {
                AudioManager.instance.PlayEffectSoundByType(ClipType.SELFBORN, false);
            }

            tankAction.TryMove(Vector3.forward, 0);
            // Listeners receive the tank only after it is active and has been sent its first move.
            Messenger.Broadcast("CreatePlayerTank", goTank);
            if (null != result)
            {
                result(goTank);
            }

            // When m_bAutoMakeSelf is false the coroutine ends with no tank created and result is
            // not called.
            yield break;
		}
	}

	private static void InitTankModel(Transform parent)
	{
		//默认坦克外型
		string TankName = "tank1001";

		// The model prefab is fixed to tank1001. It is loaded under the "model" child and renamed
		// "tank".
		string TankModelPath = "Prefabs/TankPrefabs/"+TankName;

		GameObject oTank = MapHelper.LoadResource(TankModelPath, parent.position, parent);				
		
		oTank.name = "tank";
	}

}
