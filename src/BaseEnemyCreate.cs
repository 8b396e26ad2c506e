using System.Collections;
using UnityEngine;
using conf;
using COMMON;

/// <summary>
/// Creates one enemy and registers it with EnemyTankCreate. CreateEnemyTank is run as a
/// coroutine by the caller: everything up to the registration (key check, born position, born
/// effect, instantiate, table attributes, model, UpdateTankCount) happens in its first step, so
/// the tank is in the enemy map as soon as StartCoroutine returns; only the finishing step
/// (LastInitTankAttrs, splash effect, "CreateEnemyTank") waits _waitSeconds.
/// Subclasses choose the prefab (InstantiateEnemyTank), the effects and the finishing step.
/// </summary>
public class BaseEnemyCreate
{
    private const string TankPrefabPath = "Prefabs/TankPrefabs/";

    /// <summary>Seconds between registration and LastInitTankAttrs; 0 finishes in the same step.</summary>
    protected float _waitSeconds = 0f;

    /// <summary>Body prefab under Prefabs/TankPrefabs/; the table model is loaded under its "model" child.</summary>
    protected string _prefabName = "EnemyTank";

    protected ResCtrlSystem _resCtrlSystem
    {
        get { return ResCtrlSystem.instance; }
    }

    public IEnumerator CreateEnemyTank(int tankID, Vector3 position, int tankKey, Transform parent = null, int PvpSerialNumber = 0)
    {
        if (CheckTankDuplicate(tankKey))
        {
            Debug.LogWarning("Duplicated tank key: " + tankKey);
            yield break;
        }

        ResTank tankConfig = _resCtrlSystem.resTank.GetRecord(tankID);
        if (tankConfig == null)
        {
            Debug.LogError("Enemy tank config is missing, tank id = " + tankID);
            yield break;
        }

        // An occupied born point holds the spawn until it is free again.
        Vector3 validPos;
        while (!GetValidBornPos(position, out validPos))
        {
            yield return new WaitForSeconds(0.5f);
        }

        CreateBornEffect(validPos);

        GameObject goTank = InstantiateEnemyTank(tankID, tankKey, validPos, tankConfig, parent);
        if (goTank == null)
        {
            yield break;
        }
        // Read right after instantiating: one creator serves many coroutines at once.
        float waitSeconds = _waitSeconds;

        InitEnemyTank(goTank, tankID, tankKey, tankConfig, PvpSerialNumber);
        LoadTankModel(goTank, tankConfig);
        UpdateTankCount(tankKey, goTank);

        if (waitSeconds > 0)
        {
            yield return new WaitForSeconds(waitSeconds);
            // Killed or cleared while it was held back.
            if (goTank == null)
            {
                yield break;
            }
        }

        CreateBornSplashEffect(validPos);
        LastInitTankAttrs(tankID, tankKey, goTank, tankConfig);

        Messenger.Broadcast<GameObject>("CreateEnemyTank", goTank);
    }

    protected bool CheckTankDuplicate(int tankKey)
    {
        EnemyTankCreate etc = EnemyTankCreate.instance;
        return etc != null && etc.HasTank(tankKey);
    }

    /// <summary>
    /// The born point is valid when no tank stands on it.
    /// </summary>
    protected virtual bool GetValidBornPos(Vector3 position, out Vector3 validPos)
    {
        validPos = position;
        return !IsBornPosOccupied(position);
    }

    protected bool IsBornPosOccupied(Vector3 position)
    {
        BattleFieldControl bfc = MapHelper.GetBFC();
        return bfc != null && bfc.IsTankOccupied(position, 0f);
    }

    protected virtual void CreateBornEffect(Vector3 position)
    {
    }

    protected virtual void CreateBornSplashEffect(Vector3 position)
    {
    }

    /// <summary>
    /// Instantiates the body prefab at the born point, named "EnemyTank_key" so that
    /// EnemyTankCreate.GetTankKey can read the key back.
    /// </summary>
    protected virtual GameObject InstantiateEnemyTank(int tankID, int tankKey, Vector3 validPos, ResTank tankConfig, Transform parent)
    {
        string prefabName = _prefabName;
        GameObject prefab = Resources.Load(TankPrefabPath + prefabName) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("Can't load enemy prefab: " + TankPrefabPath + prefabName);
            return null;
        }

        GameObject goTank = Object.Instantiate(prefab, validPos, Quaternion.identity) as GameObject;
        if (goTank == null)
        {
            return null;
        }
        if (parent != null)
        {
            goTank.transform.parent = parent;
        }
        goTank.name = "EnemyTank_" + tankKey;
        return goTank;
    }

    /// <summary>
    /// Table attributes, weapon, speed, target lock, self-explosion, buff drops and the tank
    /// function. In steel-fight mode the attributes come from the opponent list instead.
    /// </summary>
    protected virtual void InitEnemyTank(GameObject goTank, int tankID, int tankKey, ResTank tankConfig, int PvpSerialNumber = 0)
    {
        TankBase tankBase = goTank.GetComponent<TankBase>();
        if (tankBase != null)
        {
            tankBase.InitTankAttrFromTable(tankConfig);
            if (PointsSystem.instance.IsInSteelMode())
            {
                cs.TRankTankInfo pvpTank = PVEData.GetTankInfoWithIndex(PvpSerialNumber);
                if (pvpTank != null)
                {
                    tankBase.InitTankAttrFromPVPData(pvpTank);
                    tankBase.SetPlayerName(PVEData.GetPlayerName(PvpSerialNumber));
                }
            }
        }

        TankAction tankAction = goTank.GetComponent<TankAction>();
        if (tankAction != null)
        {
            tankAction.weaponModeID = tankConfig.iWeaponID;
        }

        TankMotor tankMotor = goTank.GetComponent<TankMotor>();
        if (tankMotor != null)
        {
            // 560 becomes 5.6.
            tankMotor.maxSpeed = tankConfig.iTankMoveSpeed / 100.0f;
            tankMotor.bornPosition = goTank.transform.position;
        }
        goTank.layer = (int)GameObjectLayer.ENEMY;

        ResTankTargetLock resTargetLock = null;
        if (tankConfig.iTargetLockID > 0)
        {
            resTargetLock = _resCtrlSystem.resTankTargetLock.GetRecord(tankConfig.iTargetLockID);
        }

        if (tankConfig.iType == (int)GameTankType.TANK_TYPE_SELF_DESTRUCTION)
        {
            if (resTargetLock != null)
            {
                if (tankMotor != null)
                {
                    tankMotor.patrolRadius = resTargetLock.chPatrolRadius;
                    tankMotor.FireInPatrol = resTargetLock.chFireInPatrol;
                }
                ResSelfExplosion resSelfExplosion = _resCtrlSystem.resSelfExplosion.GetRecord(tankConfig.iSelfExplosionID);
                if (resSelfExplosion != null)
                {
                    if (resSelfExplosion.chIsCanShoot == 0 && tankAction != null)
                    {
                        tankAction.shootPercentage = -1;
                    }
                    SelfExplosion selfExplosion = goTank.GetComponent<SelfExplosion>();
                    if (selfExplosion == null)
                    {
                        selfExplosion = goTank.AddComponent<SelfExplosion>();
                    }
                    selfExplosion.InitLockTarget(resSelfExplosion, resTargetLock);
                }
            }
        }
        else if (resTargetLock != null)
        {
            TargetLock targetLock = goTank.GetComponent<TargetLock>();
            if (targetLock == null)
            {
                targetLock = goTank.AddComponent<TargetLock>();
            }
            targetLock.Init(resTargetLock);
        }

        if (tankConfig.iDropBuffId > 0)
        {
            DropAfterTankDied drop = goTank.GetComponent<DropAfterTankDied>();
            if (drop == null)
            {
                drop = goTank.AddComponent<DropAfterTankDied>();
            }
            drop.InitializeDrops(tankConfig.iDropBuffId);
        }

        OnTankFuncHandle(goTank, tankConfig);
    }

    /// <summary>
    /// Puts the table model (ResTank.szModelName) into the body's empty "model" child, or into
    /// each "model i" child of a soldier squad. Prefabs that bring their own model are left alone.
    /// </summary>
    private void LoadTankModel(GameObject goTank, ResTank tankConfig)
    {
        string modelPath = Common.ByteToString(tankConfig.szModelName);
        if (string.IsNullOrEmpty(modelPath))
        {
            return;
        }
        string modelName = modelPath.Substring(modelPath.LastIndexOf('/') + 1);

        if (tankConfig.iType == (int)GameTankType.TANK_TYPE_SOLDIER)
        {
            for (int i = 0; i < 4; i++)
            {
                LoadModelInto(goTank.transform.FindChild("model " + i), modelPath, modelName);
            }
        }
        else
        {
            LoadModelInto(goTank.transform.FindChild("model"), modelPath, modelName);
        }
    }

    private static void LoadModelInto(Transform modelGroup, string modelPath, string modelName)
    {
        if (modelGroup == null || modelGroup.childCount > 0)
        {
            return;
        }
        GameObject objModel = MapHelper.LoadResource(modelPath, modelGroup.position, modelGroup);
        if (objModel != null)
        {
            objModel.transform.localEulerAngles = Vector3.zero;
            objModel.name = modelName;
        }
    }

    /// <summary>
    /// Registers the tank under its key, counts it as alive and, for a camp-born key, against
    /// its camp.
    /// </summary>
    protected void UpdateTankCount(int tankKey, GameObject goTank)
    {
        EnemyTankCreate etc = EnemyTankCreate.instance;
        if (etc == null)
        {
            return;
        }
        etc.AddTankMap(tankKey, goTank);
        etc.StepCampTankCount(tankKey, true);
        etc.IncAliveEnemyCount();
    }

    /// <summary>
    /// Finishing step once the wait is over: the tank is switched on.
    /// </summary>
    protected virtual void LastInitTankAttrs(int tankID, int tankKey, GameObject goTank, ResTank tankConfig)
    {
        goTank.SetActive(true);
    }

    /// <summary>
    /// Tank function from the table (ResTank.stTankFunc). TANK_FUNC_SWITCHWEAPON: the tank keeps
    /// its table weapon far from the player and switches to iFuncValue near him; iFuncParam1 is
    /// the switch type and iFuncParam2 its distance.
    /// </summary>
    protected void OnTankFuncHandle(GameObject goTank, ResTank tankConfig)
    {
        ResTankFunc func = tankConfig.stTankFunc;
        if (func == null)
        {
            return;
        }
        if (func.chFuncType == (sbyte)ResTankFuncType.TANK_FUNC_SWITCHWEAPON)
        {
            SwitchWeapon switchWeapon = goTank.GetComponent<SwitchWeapon>();
            if (switchWeapon == null)
            {
                switchWeapon = goTank.AddComponent<SwitchWeapon>();
            }
            switchWeapon.WeaponId1 = tankConfig.iWeaponID;
            switchWeapon.WeaponId2 = func.iFuncValue;
            switchWeapon.mType = func.iFuncParam1;
            switchWeapon.Param1 = func.iFuncParam2;
        }
    }
}
