/********************************************************************
	purpose:	to randomly pick up items in item loot solution//正确的说法应该是掉落方案
	
	分为相对方案和绝对方案
*********************************************************************/


using System;
using UnityEngine;


//掉落池模块

public class LootSolution
{
    /// <summary>
    /// Probabilities are out of this value, so iProb 2500 passes a roll of 1..10000 a quarter of
    /// the time.
    /// </summary>
    private const int lootProbMax = 10000;
    private LootSolution() { }
    /// <summary>
    /// All work is done in static methods, so the instance holds no state.
    /// </summary>
    private static readonly LootSolution instance = new LootSolution();
    public static LootSolution Instance
    {
        get { return instance; }
    }



    /// <summary>
    /// 增加掉落物
    /// </summary>
    /// <param name="drop"></param>
    /// <param name="drops"></param>
    private static void AddItem(conf.ResItemDrop drop, ref conf.ResItemDrop[] drops)
    {
        // Merges into the slot with the same ID, or fills the first empty slot. Slots are filled
        // from the front, so the scan reaches any match before the first empty slot. An error is
        // logged once all 32 slots hold other items.
        for (int i = 0; i < drops.Length; i++)
        {
            if (drops[i].iItemID == drop.iItemID)
            {
                drops[i].iNum += drop.iNum;
                return;
            }
            if (drops[i].iItemID == 0)
            {
                drops[i].iItemID = drop.iItemID;
                drops[i].iNum = drop.iNum;
                return;
            }
        }
        Debug.LogError("add item failed, ID: " + drop.iItemID + ", Num: " + drop.iNum);
    }



    /// <summary>
    /// 执行掉落池：单随机
    /// </summary>
    /// <param name="res"></param>
    /// <param name="drops"></param>
    private static void DoSingleItemPool(conf.ResItemPool res, ref conf.ResItemDrop[] drops)
    {
        // Counts the non-zero IDs so that the pick covers the first count entries; with 3 it picks
        // index 0, 1 or 2.
        int count = 0;
        for (int i = 0; i < res.astItemDropArray.Length; i++)
        {
            if (res.astItemDropArray[i].iItemID != 0)
            {
                count++;
            }
        }

        int random = UnityEngine.Random.Range(0, count);

        AddItem(res.astItemDropArray[random], ref drops);
    }


    /// <summary>
    /// 执行掉落池：全掉落
    /// </summary>
    /// <param name="res"></param>
    /// <param name="drops"></param>
    private static void DoWholeItemPool(conf.ResItemPool res, ref conf.ResItemDrop[] drops)
    {
        // Every non-zero entry is added, so a pool with 4 items adds all 4.
        for (int i = 0; i < res.astItemDropArray.Length; i++)
        {
            if (res.astItemDropArray[i].iItemID == 0)
            {
                continue;
            }

            AddItem(res.astItemDropArray[i], ref drops);
        }
    }



    /// <summary>
    /// 根据编号执行掉落池
    /// </summary>
    /// <param name="poolID"></param>
    /// <param name="drops"></param>
    private static void DoItemPool(int poolID, ref conf.ResItemDrop[] drops)
    {
        conf.ResItemPool res = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemPool.GetRecord(poolID);
        if (res == null)
        {
            Debug.LogError("fail to find item pool, ID: " + poolID);
            return;
        }
        // Drop-number types other than these two add nothing.
        if (res.bDropNumType == conf.confMacros.ITEM_DROP_NUM_TYPE_SINGLE)
        {
            DoSingleItemPool(res, ref drops);
        }
        else if (res.bDropNumType == conf.confMacros.ITEM_DROP_NUM_TYPE_WHOLE)
        {
            DoWholeItemPool(res, ref drops);
        }
    }


    /// <summary>
    /// 执行掉落方案-相对掉落方案
    /// </summary>
    /// <param name="res"></param>
    /// <param name="drops"></param>
    private static void DoRelativeLootSolution(conf.ResItemLootSolution res, ref conf.ResItemDrop[] drops)
    {
        // Total weight; rolling 1..weight picks each entry with chance iProb/weight.
        int weight = 0;
        for (int j = 0; j < res.astLootProbArray.Length; j++)
        {
            weight += res.astLootProbArray[j].iProb;
        }

        int random = UnityEngine.Random.Range(1, weight + 1);

        int i = 0;
        // Subtracts each weight until the roll fits. With weights 30, 50 and 20, a roll of 65
        // becomes 35 after entry 0, which is at most 50, so pool 1 is used.
        for (; i < res.astLootProbArray.Length; random -= res.astLootProbArray[i].iProb, i++)
        {
            if (random <= res.astLootProbArray[i].iProb)
            {
                break;
            }
        }

        DoItemPool(res.astLootProbArray[i].iItemPoolId, ref drops);
    }

    /// <summary>
    /// 执行掉落方案-绝对掉落方案
    /// </summary>
    /// <param name="res"></param>
    /// <param name="drops"></param>
    private static void DoAbsoluteLootSolution(conf.ResItemLootSolution res, ref conf.ResItemDrop[] drops)
    {
        // Each non-zero pool is rolled on its own against iProb/10000, so one call can drop from
        // several pools or from none.
        for (int i = 0; i < res.astLootProbArray.Length; i++)
        {
            if (res.astLootProbArray[i].iItemPoolId == 0)
            {
                continue;
            }

            int random = UnityEngine.Random.Range(1, lootProbMax + 1);
            if (random <= res.astLootProbArray[i].iProb)
            {
                DoItemPool(res.astLootProbArray[i].iItemPoolId, ref drops);
            }
        }
    }


    /// <summary>
    /// 执行掉落方案-掉落物
    /// </summary>
    /// <param name="solutionID"></param>
    /// <param name="drops">掉落物</param>
    public static void DoLootSolution(int solutionID, out conf.ResItemDrop[] drops)
    {
        // A fresh 32-slot array in which ID 0 marks an empty slot. It is returned even on early
        // exits, so callers then get all-empty slots.
        drops = new conf.ResItemDrop[32];
        for (int i = 0; i < drops.Length; i++)
        {
            drops[i] = new conf.ResItemDrop();
            drops[i].iItemID = 0;
        }

        conf.ResItemLootSolution res = CGameRoot.GetGameSystem<ResCtrlSystem>().resItemLoot.GetRecord(solutionID);
        if (res == null)
        {
            Debug.LogError("fail to find item loot solution, ID: " + solutionID);
            return;
        }

        // Gate for the whole solution: iExecuteProb 10000 always passes and 0 never does.
        int random = UnityEngine.Random.Range(1, lootProbMax + 1);
        if (random > res.iExecuteProb)
        {
            Debug.Log("not pass execute prob check, ID: " + solutionID);
            return;
        }
        
        // Any other loot type leaves drops empty.
        if (res.bLootType == conf.confMacros.ITEM_LOOT_SOLUTION_TYPE_RELATIVE_PROB)
        {
            DoRelativeLootSolution(res, ref drops);
        }
        else if (res.bLootType == conf.confMacros.ITEM_LOOT_SOLUTION_TYPE_ABSOLUTE_PROB)
        {
            DoAbsoluteLootSolution(res, ref drops);
        }
    }


}
