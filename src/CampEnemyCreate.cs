using UnityEngine;
using conf;
using COMMON;

/// <summary>
/// Creates a camp (or cage) from a wave: the table model is the whole camp prefab. The camp is
/// registered like a tank, blocks its cells on the map and spawns tanks keyed from its own key.
/// </summary>
public class CampEnemyCreate : BaseEnemyCreate
{
    protected override GameObject InstantiateEnemyTank(int tankID, int tankKey, Vector3 validPos, ResTank tankConfig, Transform parent)
    {
        string prefabPath = Common.ByteToString(tankConfig.szModelName);
        GameObject goCamp = MapHelper.LoadResource(prefabPath, validPos, parent);
        if (goCamp == null)
        {
            Debug.LogError("Can't load camp prefab: " + prefabPath);
            return null;
        }
        goCamp.name = "Camp_" + tankKey;
        return goCamp;
    }

    /// <summary>
    /// Besides the table attributes: the camp's tank counter, its birth data (camp_birth row of
    /// the same id), key, position and door model, all before its first Start.
    /// </summary>
    protected override void InitEnemyTank(GameObject goTank, int tankID, int tankKey, ResTank tankConfig, int PvpSerialNumber = 0)
    {
        base.InitEnemyTank(goTank, tankID, tankKey, tankConfig, PvpSerialNumber);

        if (EnemyTankCreate.instance != null)
        {
            EnemyTankCreate.instance.AddCampTankCountItem(tankKey);
        }

        CampBase camp = goTank.GetComponentInChildren<CampBase>();
        if (camp == null)
        {
            camp = goTank.AddComponent<Camp>();
        }
        camp.InitCampData(tankID);
        camp.campkey = tankKey;
        camp.camppos = goTank.transform.position;

        Camp campDoor = camp as Camp;
        if (campDoor != null)
        {
            Animator animator = goTank.GetComponentInChildren<Animator>();
            campDoor.animmodel = animator != null ? animator.gameObject : goTank;
        }

        // The camp takes the 2x2 cells around its centre, so paths and walkability avoid it.
        MapData mapData = MapData.Instance;
        if (mapData != null)
        {
            Vector3 pos = goTank.transform.position;
            GRIDPOS grid = mapData.GetLeftUpGridWithPos(pos.x, pos.z);
            mapData.SetGameObject2Grid(grid.Row, grid.Col, goTank);
            mapData.SetGameObject2Grid(grid.Row, grid.Col + 1, goTank);
            mapData.SetGameObject2Grid(grid.Row + 1, grid.Col, goTank);
            mapData.SetGameObject2Grid(grid.Row + 1, grid.Col + 1, goTank);
        }
    }
}
