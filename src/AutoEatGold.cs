/*
 * Pulls gold pickups toward this object every third frame, and removes this component once the
 * battle field reports no gold left to eat. SuckGold scans the active children of the drop root
 * whose names start with "Gold" and that carry a PickUpItem. For each one inside a rectangle on
 * the x/z plane, it frees the rigidbody's position locks and pushes it along its offset.
 */
using System;
using UnityEngine;

/// <summary>靠近魔剑奖杯金子会吸过来</summary>
public class AutoEatGold : MonoBehaviour {
    [Tooltip("横竖多少格子内的金子能吸过来")]
    public Vector2 EatRange = new Vector2(5.5f, 5.5f);
    [Tooltip("距离*此系数=施加的冲力")]
    public float ImpulseRatio = 5.0f;

    void Update()
    {
        if (Time.frameCount % 3 == 0)
        {
            //没金子了，这个无用脚本也可以回收了
            if (BattleFieldControl.instance.EatGold <= 0)
            {
                Destroy(this);
                return;
            }

            SuckGold();
        }
    }

    void SuckGold()
    {
        Transform root = BattleFieldControl.DROP_ROOT;
        if (root == null || root.childCount == 0)
            return;
       
        float f = Time.realtimeSinceStartup;
        Transform trans = null;
        Vector3 dis;
        int iCount = root.childCount;
        PickUpItem item = null;
        for (int i = 0; i < iCount; i++)
        {
            trans = root.GetChild(i);
            if (trans == null || !trans.gameObject.activeInHierarchy
                || trans.name.IndexOf("Gold") != 0)
                continue;

            item = trans.GetComponent<PickUpItem>();
            if (item == null)
                continue;

            dis = transform.position - trans.position;
            // EatRange.x bounds the x offset and EatRange.y bounds the z offset. Height is not
            // checked, so an item at offset (5,9,-3) is still pulled with the default 5.5 range.
            if (Mathf.Abs(dis.x) < EatRange.x && Mathf.Abs(dis.z) < EatRange.y)
            {
                trans.rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionX;
                trans.rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionY;
                trans.rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionZ;

                // The impulse is the full offset times the ratio, so farther items get a harder
                // push: offset (3,0,-2) with ratio 5 gives (15,0,-10).
                trans.rigidbody.AddForce(dis * ImpulseRatio, ForceMode.Impulse);
            }
        }
    }
}
