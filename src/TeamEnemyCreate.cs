/*
 * Creates endless-mode enemy tanks without a born-position check. Each tank is built hidden,
 * configured from its table record, given one model or four soldier models, then activated and
 * announced through "CreateEnemyTank". Born effects play only near the camera.
 */
using System;
using UnityEngine;
using conf;
using COMMON;

public class TeamEnemyCreate : BaseEnemyCreate
{
    private string _memberType;
    private GameObject _leaderGO;

    public TeamEnemyCreate()
    {
        // No spawn delay. The prefab name set here is only a default; CreateEnemyTank replaces it
        // on every call.
        _waitSeconds = 0f;
        _prefabName = "EnemyTankEndless";
    }

    public string memberType
    {
        set
        {
            _memberType = value;
        }
    }

    public GameObject leaderGO
    {
        set
        {
            _leaderGO = value;
        }
    }

    public GameObject CreateEnemyTank(int tankID, Vector3 position, int tankKey, Transform parentTran)
    {
        // A key that is already in use is rejected, and the method returns null.
        if (CheckTankDuplicate(tankKey))
        {
            Debug.LogWarning("Duplicated tank key: " + tankKey);
            return null;
        }

        Vector3 validPos = position;
        // Effects play only when the spawn is close to the camera on z. For example, with
        // orthographic size 8 and the camera at z 0, a tank at z 7 passes because 7 < 7.5.
        bool bNotTooFar = Mathf.Abs(validPos.z - Camera.main.transform.position.z) < (Camera.main.orthographicSize - 0.5f);
        if (bNotTooFar)
        {
            CreateBornEffect(validPos);
        }

        ResTank tankConfig = _resCtrlSystem.resTank.GetRecord(tankID);
        // The prefab is chosen per call, so soldiers and normal tanks each use their own.
        if (tankConfig.iType == (int)GameTankType.TANK_TYPE_SOLDIER)
        {
            _prefabName = "EnemySoldiersEndless";
        }
        else
        {
            _prefabName = "EnemyTankEndless";
        }

        GameObject goTank = InstantiateEnemyTank(tankID, tankKey, validPos,tankConfig, parentTran);
        InitEnemyTank(goTank, tankID, tankKey, tankConfig);

        //init model and gameobject name
        string modelPath = Common.ByteToString(tankConfig.szModelName);

        Transform modelTransGroup = null;
        GameObject objModel = null;
        if (tankConfig.iType == (int)GameTankType.TANK_TYPE_SOLDIER)
        {
            // Soldier prefabs hold four groups named "model 0" to "model 3". Each gets a model
            // placed at one corner of a one-unit square around its group.
            Vector3[] aryVector3 = new Vector3[] { new Vector3(-0.5f, 0, 0.5f), new Vector3(0.5f, 0, 0.5f), new Vector3(-0.5f, 0, -0.5f), new Vector3(0.5f, 0, -0.5f) };
            for (int i = 0; i < 4; i++)
            {
                modelTransGroup = goTank.transform.FindChild("model " + i);
                objModel = MapHelper.LoadResource(modelPath,
                    modelTransGroup.position + aryVector3[i], modelTransGroup);
                if (objModel != null)
                {
                    objModel.transform.localEulerAngles = Vector3.zero;
                    // Keeps only the last path segment. For example, "Tanks/T01" becomes "T01".
                    objModel.name = modelPath.Substring(modelPath.LastIndexOf('/') + 1);
                }
            }
        }
        else
        {
            modelTransGroup = goTank.transform.FindChild("model");
            objModel = MapHelper.LoadResource(modelPath, modelTransGroup.position, modelTransGroup);
            if (objModel != null)
            {
                objModel.transform.localEulerAngles = Vector3.zero;
                objModel.name = modelPath.Substring(modelPath.LastIndexOf('/') + 1);
            }
        }

        goTank.name = "EnemyTank_" + tankKey;

        UpdateTankCount(tankKey,goTank);
        if (bNotTooFar)
        {
            CreateBornSplashEffect(validPos);
        }

        Messenger.Broadcast<GameObject>("CreateEnemyTank", goTank);
        return goTank;
    }

    protected override bool GetValidBornPos(Vector3 position, out Vector3 validPos)
    {
        // Accepts any position unchanged, so CreateEnemyTank never moves a spawn.
        validPos = position;
        return true;
    }

    protected override GameObject InstantiateEnemyTank(int tankID, int tankKey,Vector3 validPos, ResTank tankConfig, Transform parent)
    {
        GameObject goTank = base.InstantiateEnemyTank(tankID, tankKey, validPos, tankConfig, parent);
        if (goTank != null)
        {
            // Each successful instance lowers EnemyTankCreate's alive-enemy count. The tank is
            // then hidden until InitEnemyTank finishes and activates it.
            EnemyTankCreate.instance.DecreaseAliveEnemyCount();
            goTank.SetActive(false);
        }
        return goTank;
    }

    protected override void InitEnemyTank(GameObject goTank, int tankID, int tankKey, ResTank tankConfig, int PvpSerialNumber = 0)
    {
        TankBase tankBase = goTank.GetComponent<TankBase>();
        tankBase.InitTankAttrFromTable(tankConfig);

        TankAction tankAction = goTank.GetComponent<TankAction>();
        // Always fires, unless a self-destruct record below sets -1 to forbid shooting.
        tankAction.shootPercentage = 100;//始终开火
        tankAction.weaponModeID = tankConfig.iWeaponID;

        TankMotor tankMotor = goTank.GetComponent<TankMotor>();
        // Table speeds are stored times 100. For example, 350 becomes 3.5.
        tankMotor.maxSpeed = tankConfig.iTankMoveSpeed / 100.0f;  
        tankMotor.bornPosition = goTank.transform.position;
        goTank.layer = (int)GameObjectLayer.ENEMY;
        // Self-destructing tanks get their patrol radius and fire-in-patrol setting from the
        // target-lock record, plus a SelfExplosion component, but only when both records exist.
        if (tankConfig.iType == (int)GameTankType.TANK_TYPE_SELF_DESTRUCTION)
        {
            //设置移动的限制范围
            ResCtrlSystem resCtrlSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
            ResTankTargetLock resTargetLock = resCtrlSystem.resTankTargetLock.GetRecord(tankConfig.iTargetLockID);
            if (resTargetLock != null)
            {
                tankMotor.patrolRadius = resTargetLock.chPatrolRadius;
                tankMotor.FireInPatrol = resTargetLock.chFireInPatrol;
                ResSelfExplosion resSelfExplosion = resCtrlSystem.resSelfExplosion.GetRecord(tankConfig.iSelfExplosionID);
                if (resSelfExplosion != null)
                {
                    if (resSelfExplosion.chIsCanShoot == 0) //不能开火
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

        OnTankFuncHandle(goTank, tankConfig);
        // Matches the hiding in InstantiateEnemyTank; the tank becomes visible only after all
        // setup is done.
        goTank.SetActive(true);
    }
}
