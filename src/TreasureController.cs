/*
 * When OnSelfDestroy is called, drops dropBuffNum buffs through BuffManager around this object.
 * Each buff id is picked at random from buffIds, or is 0 when the list is empty.
 */
using System;
using COMMON;
using UnityEngine;

public class TreasureController : MonoBehaviour
{
    //变本加厉的道具处理:B\D、D\B、B\B、D\D
    //如果需要破墙成功，那么道具将会被随机放置或者半随机地放置到其它位置
    public bool isBuffRandPos;
    
    public int dropBuffNum;

    //掉落暗藏道具的时间
    public float refreshInterval;

    //掉落道具的范围
    public int[] buffIds;

    //掉落道具的范围
    public int dropRadius;

    // 添加物件销毁时的行为
    public void OnSelfDestroy()
    {
        MapData mapData = MapData.Instance;

        BuffManager bm = LevelRoot.GetSystem<BuffManager>();

        for (int i = 0; i < dropBuffNum; i++)
        {
            int buffId = 0;

            if (buffIds.Length > 0)
            {
                buffId = buffIds[UnityEngine.Random.Range(0, buffIds.Length)];
            }

            Vector3 pos = Vector3.zero;

            // isBuffRandPos and dropRadius are passed straight to MapData, which chooses the drop
            // position for each buff.
            pos = mapData.GetDropPos(transform.position, isBuffRandPos, dropRadius);

            // Each drop is a single buff, with refreshInterval passed as its timing.
            bm.DropBuff(buffId, 1, pos, refreshInterval,0,0);
        }
    }
}
