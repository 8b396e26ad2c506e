/*
 * Explosive barrel that, when Explode is called, collects the objects in a box around itself,
 * damages them by tag, plays sound and effects, and then deactivates itself. Collection works in
 * one of two modes. Outside the endless tower it works in MapData grid cells and also takes the
 * tiles in those cells when CanDamageWall is set. Inside the tower it uses world coordinates and
 * the endless-fight object list, and it adds every boss that FindAliveBoss returns, whatever its
 * distance. Barrels caught in a blast explode in turn, so explosions chain.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// 油桶，可延时爆炸
/// </summary>
public class OilBarrel : MonoBehaviour
{
    public int RangeRow; //横向几格范围
    public int RangeCol; //纵向几格范围
    public int Damage;   //基础伤害
    public int BreakWallLevel;  //破坏墙体的级别
	public GameObject ExplodeEff;   //爆炸后的特效

    [Tooltip("是否对墙体对象造成破坏")]
    public bool CanDamageWall = true;
    [Tooltip("是否伤害玩家")]
    public bool CanHurtPlayer = true;

    /// <summary>
    /// This is set before any damage, so a chained barrel whose blast reaches back to this one
    /// returns at once instead of recursing without end.
    /// </summary>
    private bool bExploded = false;

    /// <summary>
    /// 引爆
    /// </summary>
    public virtual void Explode()
    {
        if (bExploded)
            return;
        bExploded = true;

        Harm harm = new Harm(Damage, HarmType.Normal);
        List<GameObject> bombedObjs;
        if (!PointsSystem.instance.IsInEndlessTower())
        {
            bombedObjs = GetExplodeObjectsInNormal();
        }
        else
        {
            bombedObjs = GetExplodeObjectsInEndless();
        }

        Health h = null;
        string tag = null;
        foreach (GameObject go in bombedObjs)
        {
            if (go == null)
                continue;

            tag = go.tag;
            // Players are hurt only when CanHurtPlayer is set, while enemies are always hurt;
            // Health is looked up on the object first and then in its children.
            if ((tag == "Player" && CanHurtPlayer) 
                || tag == "Enemy")
            {
                h = go.GetComponent<Health>();
				if(h == null)
				{
					h = go.GetComponentInChildren<Health>();
				}
				if(h != null)
				{
					h.Hurt(harm, true);
				}
            }
            else if (tag == "Wall" || tag == "Home")
            {
				MapTileHealth mth = go.GetComponent<MapTileHealth>();
				// A wall or home tile is damaged only when BreakWallLevel is at least its
				// DamageLevel, e.g. level 2 breaks tiles of level 1 or 2 but not level 3.
				if(mth && BreakWallLevel >= mth.DamageLevel)
				{
					mth.Hurt(harm);
				}
            }
            else if (tag == "OilBarrel")
            {
                OilBarrel ob = go.GetComponent<OilBarrel>();
                if(ob != null)
                {
					ob.Explode();
				}
            }
        }

        // With showRemains true, the pooled "dilie" object is spawned under the barrel as well as
        // the explosion effect.
        PlayEffects(true);

		gameObject.SetActive(false);
    }

    protected virtual void PlayEffects(bool showRemains)
    {
        AudioManager.instance.PlayEffectSoundByType(ClipType.OILBARRELEXPLODE, false, 0);

        SpawnPool pool = PoolManager.Pools["EffectCache"];
        Transform t = null;
        // y is set to zero so effects sit on the ground plane whatever the barrel's height.
        Vector3 pos = new Vector3(transform.position.x, 0, transform.position.z);

        if (ExplodeEff != null)
        {
            // A pooled copy is used only when EffectCache holds a prefab with the effect's name;
            // otherwise a new instance is created and no pool destroyer is reset.
            if (pool != null && (pool.prefabs != null) && pool.prefabs.ContainsKey(ExplodeEff.name))
            {
                t = pool.Spawn(ExplodeEff.name, pos, Quaternion.identity);
            }

            if (t != null)
            {
                Common.ResetDestroyerForPool(t, pool);
            }
            else
            {
                GameObject.Instantiate(ExplodeEff, pos, Quaternion.identity);
            }
        }

        if (showRemains)
        {
            t = pool.Spawn("dilie", pos, Quaternion.identity);
            Common.ResetDestroyerForPool(t, pool);
        }
    }

    protected List<GameObject> GetExplodeObjectsInNormal()
    {
        List<GameObject> retObjs = new List<GameObject>();
        MapData md = MapData.Instance;
        COMMON.GRIDPOS grid = md.GetGridWithPos(transform.position.x, transform.position.z);
        COMMON.GRIDPOS entitySize = new COMMON.GRIDPOS(0, 0);
        BoxCollider bc = gameObject.GetComponent<BoxCollider>();
        if (bc != null)
        {
            entitySize.Col = Mathf.RoundToInt(bc.bounds.size.x);
            entitySize.Row = Mathf.RoundToInt(bc.bounds.size.z);
        }
        COMMON.GRIDPOS mapDimension = md.MapDimension;
        // Example: a barrel at cell (5,5) with a 1x1 collider, RangeRow 1 and RangeCol 2 gives
        // start (4,3) and end (7,8); the footprint size is added only on the far side.
        COMMON.GRIDPOS start = new COMMON.GRIDPOS(grid.Row - RangeRow, grid.Col - RangeCol);
        COMMON.GRIDPOS end = new COMMON.GRIDPOS(grid.Row + entitySize.Row + RangeRow, grid.Col + entitySize.Col + RangeCol);
        // Start is clamped at 0 and end at MapDimension, and the loops below include both ends.
        if (start.Row < 0)
            start.Row = 0;
        if (start.Col < 0)
            start.Col = 0;
        if (end.Row > mapDimension.Row)
            end.Row = mapDimension.Row;
        if (end.Col > mapDimension.Col)
            end.Col = mapDimension.Col;

        GameObject[] gos = EnemyTankCreate.instance.Enemies;
        if (gos != null)
        {
            foreach (GameObject go in gos)
            {
                if (IsGameObjectInRange(go, start, end))
                {
                    retObjs.Add(go);
                }
            }
        }

        gos = PlayerTankCreate.instance.Players;
        if (gos != null)
        {
            foreach (GameObject go in gos)
            {
                if (IsGameObjectInRange(go, start, end))
                {
                    retObjs.Add(go);
                }
            }
        }

        if (CanDamageWall)
        {
            for (int row = start.Row; row <= end.Row; row++)
            {
                for (int col = start.Col; col <= end.Col; col++)
                {
                    GameObject go = MapData.Instance.GetGameObjectWithGrid(row, col);
                    // The Contains check adds an object that covers several cells only once, so it
                    // is damaged once per explosion.
                    if (go != null && !retObjs.Contains(go))
                    {
                        retObjs.Add(go);
                    }
                }
            }
        }

        return retObjs;
    }

    protected List<GameObject> GetExplodeObjectsInEndless()
    {
		List<GameObject> retObjs = new List<GameObject>();
		BoxCollider bc = gameObject.GetComponent<BoxCollider>();

		if (bc == null)
		{
			// Returns an empty list when there is no collider.
			return retObjs;
		}

		// The box is the barrel position plus or minus one full collider size plus the range, with
		// RangeRow widening x and RangeCol widening z; e.g. x 10, size 1, RangeRow 2 gives x from
		// 7 to 13.
		Vector3 start = new Vector3(transform.position.x - bc.bounds.size.x - RangeRow, 0, transform.position.z - bc.bounds.size.z - RangeCol);
		Vector3 end = new Vector3(transform.position.x + bc.bounds.size.x + RangeRow, 0, transform.position.z + bc.bounds.size.z + RangeCol);

		GameObject[] gos = EnemyTankCreate.instance.Enemies;
		if (gos != null)
		{
			foreach (GameObject go in gos)
			{
				if (IsGameObjectInRange(go, start, end))
				{
					retObjs.Add(go);
				}
			}
		}
		
		gos = PlayerTankCreate.instance.Players;
		if (gos != null)
		{
			foreach (GameObject go in gos)
			{
				if (IsGameObjectInRange(go, start, end))
				{
					retObjs.Add(go);
				}
			}
		}

		Transform[] bosses = EndlessBossManager.instance.FindAliveBoss(false);
		if (bosses != null && bosses.Length > 0)
		{
			for (int i = 0; i < bosses.Length; i++)
			{
				if (bosses[i] != null)
				{
					retObjs.Add(bosses[i].gameObject);
				}
			}
		}
		
		if (CanDamageWall)
		{
			foreach (GameObject go in EndlessFight.instance.mapObjectList)
			{
				if (IsGameObjectInRange(go, start, end))
				{
					retObjs.Add(go);
				}
			}
		}

        return retObjs;
    }

    /// <summary>
    /// Converts the object's world x and z to a cell and checks that the cell lies between start
    /// and end, inclusive on both axes; a null object is never in range.
    /// </summary>
    protected bool IsGameObjectInRange(GameObject go, COMMON.GRIDPOS start, COMMON.GRIDPOS end)
    {
        if (go == null)
        {
            return false;
        }

        MapData md = MapData.Instance;
        COMMON.GRIDPOS goGrid = md.GetGridWithPos(go.transform.position.x, go.transform.position.z);
        if (goGrid.Col >= start.Col && goGrid.Row >= start.Row && goGrid.Col <= end.Col && goGrid.Row <= end.Row)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// World-space form of the same inclusive box test, using x and z only, so height has no
    /// effect.
    /// </summary>
    protected bool IsGameObjectInRange(GameObject go, Vector3 start, Vector3 end)
    {
        if (go == null)
        {
            return false;
        }
		Vector3 goPos = go.transform.position;
		if (goPos.x >= start.x && goPos.z >= start.z && goPos.x <= end.x && goPos.z <= end.z)
        {
            return true;
        }
		
        return false;
    }
}
