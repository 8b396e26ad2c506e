/*
 * Builds and tracks the blast area attached to a projectile. InitExplosionRange finds or creates a
 * child object named ExplosionRange under the ammo. It then reads the blast record for the given
 * ID and sizes the child's two box colliders from it. When the record is missing or its type is
 * not 1 or 2, it deactivates the child instead. While the child is active, the trigger callbacks
 * keep the targets list in step with the eligible objects that currently overlap the area.
 */
using System.Collections.Generic;
using UnityEngine;

// 炮弹攻击范围(爆炸检测)
public class HitExplosionRange : MonoBehaviour
{
    private static string explosionRangeName = "ExplosionRange";      
    public List<GameObject> targets = new List<GameObject>();

    /// <summary>
    /// Only objects tagged Wall, Home, Enemy or Player are recorded as blast targets.
    /// </summary>
    bool CanExplode(GameObject go)
    {
        if (go.CompareTag("Wall") ||
            go.CompareTag("Home") ||
            go.CompareTag("Enemy") ||
            go.CompareTag("Player"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 查找攻击范围ExplosionRange
    /// </summary>
    public static Transform GetExplosionRange(GameObject ammo)
    {
        return ammo.transform.Find(explosionRangeName);
    }

    /// <summary>
    /// 构建炮弹攻击范围
    /// 1.采用实例化/克隆方式
    /// 2.采用查找ExplosionRange方式
    /// </summary>
    public static void InitExplosionRange(GameObject ammo, int explosionID)
    {
        var range = GetExplosionRange(ammo);

        GameObject go = null;

        if (range == null)
        {
            // Path 1: no child exists yet, so a fresh copy of the prefab is parented under the
            // ammo with zero local offset and unit scale.
            go = Instantiate(Resources.Load("Prefabs/Ammos/" + explosionRangeName)) as GameObject;
            go.name = explosionRangeName;
            go.transform.parent = ammo.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        else
        {
            go = range.gameObject;
            HitExplosionRange her = go.GetComponent<HitExplosionRange>();
            // Path 2: the existing child is reused, so targets left over from its previous use are
            // dropped.
            her.targets.Clear();
        }

        //---范围
        conf.ResExplosion eRes = CGameRoot.GetGameSystem<ResCtrlSystem>().resExplosion.GetRecord(explosionID);
        if (eRes == null)
        {
            go.SetActive(false);
            return;
        }
        if (eRes.chType != 1 && eRes.chType != 2)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        BoxCollider[] bcs = go.GetComponents<BoxCollider>();
        // Sizing needs exactly two colliders; otherwise the area stays active with the prefab's
        // own sizes.
        if (bcs == null || bcs.Length != 2)
        {
            return;
        }
        if (eRes.chType == 1)
        {
            // Type 1 is a cross: for example, nRange 3 gives a 6x1x1 bar along x and a 1x1x6 bar
            // along z.
            bcs[0].size = new Vector3(eRes.nRange * 2, 1, 1);
            bcs[1].size = new Vector3(1, 1, eRes.nRange * 2);
        }
        else if (eRes.chType == 2)
        {
            // Type 2 is a single nRange by nRange square; the second collider is collapsed to zero
            // size.
            bcs[0].size = new Vector3(eRes.nRange, 1, eRes.nRange);
            bcs[1].size = new Vector3(0, 0, 0);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Other trigger volumes are ignored; only solid colliders can enter or leave the list.
        if (other.isTrigger)
            return;
        if (!targets.Contains(other.gameObject) && CanExplode(other.gameObject))
            targets.Add(other.gameObject);
    }

    void OnTriggerExit(Collider other)
    {
        if (other.isTrigger)
            return;
        if (targets.Contains(other.gameObject))
            targets.Remove(other.gameObject);
    }
}
