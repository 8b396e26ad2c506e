/*
 * Builds a runnable behaviour tree from the boss AI configuration tables. LoadBTree reads a tree's
 * record ids, buckets them by priority and hangs one Parallel per bucket under a Selector, then
 * walks each record's follow chain through LoadRecord. LoadRecord turns one record into nodes
 * under a given parent and returns the id of the record that follows it, recursing when a record
 * opens a nested group. Arguments reach each new node through the one ContextData that the nodes
 * share: a value is set under a key just before the node's Initiate reads it, so that
 * set-then-initiate order must be kept.
 */
using UnityEngine;
using System.Collections.Generic;
using System; 

namespace BehaviourTree
{
    public class BTSerialization
    {
        /// <summary>
        /// Keys in the shared ContextData under which LoadRecord stores a node's arguments; the
        /// node reads them back in its Initiate, and the next node overwrites them.
        /// </summary>
        public const string ActionArgsName = "ActionArgsName";
        public const string IntervalArg = "IntervalTime";
        public const string EventArgName = "EventArgName";
        public const string ConditionArgsName = "ConditionArgsName";
        /// <summary>
        /// Holds the id of the record currently being loaded.
        /// </summary>
        public const string CurRecordName = "CurRecordName";
        /// <summary>
        /// Upper bound on follow records loaded in one group or chain; going past it counts as a
        /// load error.
        /// </summary>
        public const int MaxChilds = 100;
        /// <summary>
        /// Deepest allowed nesting of LoadRecord calls; depth grows per nested group, not per
        /// record, because the records of one chain are loaded at the same depth.
        /// </summary>
        public const int maxAIDepth = 200; 
        /// <summary>
        /// Current indentation level of printComposite, kept static across its recursive calls.
        /// </summary>
        static int printCurLevel = 0; 
        /// <summary>
        /// 递归加载行为树
        /// </summary>
        static bool LoadRecord(int recordid, Composite parent, out int followRecordId, out bool endGroup, int depth)
        {
            // Outputs default to no follow and no group end, so every early failure leaves them
            // defined. On success followRecordId is the next record of the chain the caller should
            // load; the LoadBTree loop stops when it is 0.
            followRecordId = 0;
            endGroup = false;
            // depth is a value parameter, so this increment is seen only by this call and the
            // groups it nests; LoadBTree starts at 0, making a top-level record depth 1.
            depth++;
            if (depth > maxAIDepth)
            {
                Log.Error(string.Format("AI behavior tree depth error, recordid={0}, parent={1}, depth={2}", recordid, parent, depth));
                return false;
            }
            if (parent == null)
            {
                Debug.LogError(string.Format("Error args in function LoadRecord, recordid={0},parent={1}", recordid, parent));
                return false;
            }
            if (parent.contextData == null)
            {
                Debug.LogError(string.Format("Error args in function LoadRecord, parent contextData is null,recordid={0},parent={1}", recordid, parent));
                return false;
            }
            conf.ResBossAI  curRecord = ResCtrlSystem.instance.resBossAI.GetRecord(recordid);
            if (curRecord == null)
            {
                Debug.LogError("load ai tree composit error,  record id=" + recordid);
                return false;
            }
            // A group-end record adds no nodes: it only tells the caller's group loop to stop and
            // hands back its iFollowAI so the chain continues one level up. Example: A opens a
            // Sequence group with follow B, B is Single with follow C, C is a group end with
            // follow D; B is loaded into A's group, C stops it, and LoadRecord(A) reports D as A's
            // follow.
            if (curRecord.iFollowAIType == (int) enAIFollow.AI_Follow_EndGroup)
            {
                endGroup = true;
                followRecordId = curRecord.iFollowAI;
                return true;
            }

            conf.ResBossAI tempRecord = curRecord;

            //递归加载，解析record
            Composite tempPar = parent;
            tempPar.contextData.SetVariable(CurRecordName, recordid);
            // A non-zero iInterval wraps the record as DecRepeat, then Sequence, then a
            // CondWaitSeconds first child, so the record's conditions and actions run after each
            // wait and then start over. The interval is in milliseconds: 1500 waits 1.5 seconds.
            // DecRepeat always reports Running, so such a record never finishes for its parent.
            if (curRecord.iInterval != 0)
            {
                Decorator decorator = new DecRepeat();
                decorator.Initiate(tempPar.contextData);
                tempPar.AddTask(decorator);
                tempPar = decorator;

                Sequence tempSeq = new Sequence();
                tempSeq.Initiate(tempPar.contextData);
                tempPar.AddTask(tempSeq);
                tempPar = tempSeq;

                // Set before the wait node's Initiate, which reads the interval from this key.
                tempPar.contextData.SetVariable(IntervalArg, curRecord.iInterval);
                Condition wait = new CondWaitSeconds();
                wait.Initiate(tempPar.contextData);
                tempPar.AddTask(wait);

            }
            else
            {
                // With no interval the record is just a Sequence, so its conditions gate its
                // actions.
                Sequence tempSeq = new Sequence();
                tempSeq.Initiate(tempPar.contextData);
                tempPar.AddTask(tempSeq);
                tempPar = tempSeq;
            }

            // When iConditionObj is 3, event conditions become leading children of the Sequence;
            // each succeeds only on a tick where its event is present in the tree's event entry.
            // Type 0 entries are empty slots and are skipped.
            if (curRecord.iConditionObj == 3)
            {
                foreach(conf.ResBossAICondition tempCondition in curRecord.astConditions)
                {
                    if(tempCondition.iType == 0)
                    {
                        continue;
                    }

                    if(tempCondition.iType == (int) ConditionType.OnEvent)
                    {
                        // The name must be set before Initiate, since CondOnEvent copies it from
                        // the context at that point; the literals match
                        // BTreeEvent.EventNameObjBorn and EventNameObjDie.
                        tempPar.contextData.SetVariable(EventArgName,"ObjBorn");
                        Condition tempEvent = new CondOnEvent();
                        if (!tempEvent.Initiate(tempPar.contextData))
                        {
                            Debug.LogError(string.Format("Error in load record, condEvent initiate is false. recordid={0}, event type={1}", recordid,tempCondition.iType));
                            return false;
                        }
                        tempPar.AddTask(tempEvent);
                    }
                    else if(tempCondition.iType == (int)ConditionType.TankDieEvent)
                    {
                        tempPar.contextData.SetVariable(EventArgName, "ObjDie");
                        Condition tempEvent = new CondOnEvent();
                        if (!tempEvent.Initiate(tempPar.contextData))
                        {
                            Debug.LogError(string.Format("Error in load record, condEvent initiate is false. recordid={0}, event type={1}", recordid, tempCondition.iType));
                            return false;
                        }
                        tempPar.AddTask(tempEvent);
                    }
                }
            }
            // For the record's own object, HP-range conditions are added; arguments go in as a
            // list of the object type followed by the three parameter strings, which ConHpScope
            // reads as type, min and max.
            if(curRecord.iConditionObj == (int) CheckObjType.objSelf)
            {
                foreach(conf.ResBossAICondition tempCondition in curRecord.astConditions)
                {
                    if(tempCondition.iType ==0 )
                    {
                        continue;
                    }
                    if(tempCondition.iType == (int) ConditionType.HpScope)
                    {
                        List<string> listArgs = new List<string>();
                        listArgs.Add(((int)CheckObjType.objSelf).ToString());
                        listArgs.Add(Common.UTF8ByteToString(tempCondition.szParam1));
                        listArgs.Add(Common.UTF8ByteToString(tempCondition.szParam2));
                        listArgs.Add(Common.UTF8ByteToString(tempCondition.szParam3));
                        tempPar.contextData.SetVariable(BTSerialization.ConditionArgsName,listArgs);
                        Condition tempAction = new ConHpScope();
                        if(!tempAction.Initiate(tempPar.contextData))
                        {
                            Debug.LogError(string.Format("Error in load record, ConHpScope initiate is false. recordid={0}, condition type={1}", recordid, tempCondition.iType));
                            return false;
                        }
                        tempPar.AddTask(tempAction);

                    }
                }
            }

            // The follow type decides whether the record's follows become children of a new
            // composite (Sequence, ParallelWait, RandomSequence or RandomSelector) or are loaded
            // as plain successors in the caller's chain (Single). An unknown type fails the load.
            Composite  followFar = null;
            bool followNeedNewGroup = false;

            endGroup = false;
            if(curRecord.iFollowAIType == (int)enAIFollow.AI_Follow_Single)
            {

            }
            else if(curRecord.iFollowAIType == (int)enAIFollow.AI_Follow_Sequence)
            {
                followFar = new Sequence();
                followFar.Initiate(tempPar.contextData);
            }
            else if(curRecord.iFollowAIType == (int)enAIFollow.AI_Follow_Parallel)
            {
                followFar = new ParallelWait();
                followFar.Initiate(tempPar.contextData);
            }
            else if(curRecord.iFollowAIType == (int)enAIFollow.AI_Follow_RandomSequence)
            {
                followFar = new RandomSequence();
                followFar.Initiate(tempPar.contextData);
            }
            else if(curRecord.iFollowAIType == (int)enAIFollow.AI_Follow_RandomSelector)
            {
                followFar = new RandomSelector(); 
                followFar.Initiate(tempPar.contextData);

            }
            else if(curRecord.iFollowAIType == (int)enAIFollow.AI_Follow_EndGroup)
            {
                endGroup = true;
            }
            else
            {
                Debug.LogError(string.Format("Error follow ai type, recordid={0},follow type={1}",recordid, curRecord.iFollowAIType));
                return false;
            }

            // The group composite is added after the conditions, so the Sequence reaches it only
            // once they have succeeded.
            if (followFar != null)
            {
                tempPar.AddTask(followFar);
                tempPar = followFar;
                followNeedNewGroup = true;
            }
                
            // A record that opens a group adds its interval and conditions but none of its own
            // actions; its follow chain fills the group until a group-end record is reached, and
            // that group-end's follow becomes this record's follow.
            if(followNeedNewGroup)
            {
                //跟随原子需要单独开始一个新的组合节点
                if(curRecord.iFollowAI == 0)
                {
                    Debug.LogError("begin a new group, but followai  is 0, AI=" + curRecord.iId);
                    return false;
                }
                int  tempRtFollow =0;
                int curFollowRecord = curRecord.iFollowAI;
                bool curEndGroup = false;
                int numFollow = 0;
                bool result = true;
                // Nested records are loaded at this call's depth, so a chain of siblings does not
                // grow the depth count.
                while ((result = LoadRecord(curFollowRecord, tempPar, out tempRtFollow, out curEndGroup,depth)) && ! curEndGroup)
                {
                    curFollowRecord = tempRtFollow;
                    numFollow++;
                    // Passing MaxChilds logs an error and stops loading this group as failed.
                    if (numFollow > MaxChilds)
                    {
                        Debug.LogError("Error in loadrecord , the loaded childs task counts is more than MaxChilds. MaxChilds =" + MaxChilds);
                        result = false;
                        break;
                    }
                }
                if(!result)
                {
                    Debug.LogError("Error in loadrecord , recordid =" + curFollowRecord.ToString());
                    return false;
                }
                // tempRtFollow now holds the follow id handed back by the group-end record.
                followRecordId = tempRtFollow;
                return true;
            }
            else
            {
                // All of the record's actions are collected under one ParallelWait, so they run
                // side by side and the record finishes only when every action has finished.
                Composite tempOut = new ParallelWait();
                tempOut.Initiate(tempPar.contextData);
                foreach (conf.ResBossAIAction tempAction in curRecord.astActions)
                {
                    if(tempAction.iType == 0)
                    {
                        continue;
                    }
                    // Each non-empty action slot needs a registered factory; a missing factory
                    // fails the whole load, while a factory that yields null only skips that slot.
                    IActionFactory actionFactory = BTreeFactory.GetActionFactory((ActionType)tempAction.iType);
                    if (actionFactory == null)
                    {
                        Debug.LogError("Can't get action factory, action type is:" + tempAction.iType);
                        return false;
                    }
                    Action action = actionFactory.CreateAction();
                    if(action == null)
                    {
                        continue;
                    }

                    // The five parameter strings go in as one list under ActionArgsName,
                    // overwritten for each action right before its Initiate reads them.
                    List<string> listArgs = new List<string>();
                    listArgs.Add(Common.UTF8ByteToString(tempAction.szParam1));
                    listArgs.Add(Common.UTF8ByteToString(tempAction.szParam2));
                    listArgs.Add(Common.UTF8ByteToString(tempAction.szParam3));
                    listArgs.Add(Common.UTF8ByteToString(tempAction.szParam4));
                    listArgs.Add(Common.UTF8ByteToString(tempAction.szParam5));
                    tempPar.contextData.SetVariable(BTSerialization.ActionArgsName, listArgs);
                    if (!action.Initiate(parent.contextData))
                    {
                        Debug.LogError("Error in action initiate, action type is:" + tempAction.iType);
                        return false;
                    }
                    tempOut.AddTask(action);
                }

                // A record with no usable actions adds no action node, leaving only its conditions
                // in the Sequence.
                if(tempOut.childCount>0)
                {
                    tempPar.AddTask(tempOut);
                }

                // A Single record's follow is returned so the caller loads it next under the same
                // parent.
                followRecordId = curRecord.iFollowAI;
                return true;
            }
        }

        /// <summary>
        /// Returns false only when the tree's configuration is missing; per-record problems are
        /// logged and the tree is still returned. Record ids of 0 are skipped, and records not
        /// found are logged and skipped.
        /// </summary>
        public static bool LoadBTree(int treeId, ContextData context ,out BTree btree)
        {
            btree = null;
            conf.ResBossAIConf curConf = ResCtrlSystem.instance.resBossAIConf.GetRecord(treeId);
            if(curConf == null)
            {
                Debug.LogError("can load ai tree id=" + treeId);
                return false;
            }

            btree = new BTree();
            btree.Initiate(treeId,context);
            // Records are bucketed by iPriority divided by 1000 with integer division: priorities
            // 2500 and 2999 share bucket 2, 1200 goes to bucket 1. Within a bucket records keep
            // their order in curConf.ais.
            int factor = 1000;
            Dictionary<int, List<int>> orderGroup = new Dictionary<int, List<int>>();
            foreach(int tempkeyId in curConf.ais)
            {
                if(tempkeyId == 0)
                {
                    continue;
                }
                conf.ResBossAI curRecord = ResCtrlSystem.instance.resBossAI.GetRecord(tempkeyId);
                if(curRecord == null)
                {
                    Debug.LogError("Error, can't find ai recorde , ai=" + tempkeyId + " ,bossid =" + treeId);
                    continue;
                }
                int tempOrderKey = curRecord.iPriority;
                List<int> tempOrderList = null;
                if (orderGroup.ContainsKey(tempOrderKey / factor))
                {
                    tempOrderList = orderGroup[tempOrderKey / factor];
                }
                else
                {
                    tempOrderList = new List<int>();
                    orderGroup[tempOrderKey / factor] = tempOrderList;
                }
                tempOrderList.Add(tempkeyId);
            }

            // Bucket keys are sorted ascending then reversed, so the highest bucket is added
            // first.
            int[] decsendOrder = new int[orderGroup.Keys.Count];
            orderGroup.Keys.CopyTo(decsendOrder, 0);
            Array.Sort(decsendOrder);
            Array.Reverse(decsendOrder);
            // The Selector tries buckets from highest to lowest and each bucket is a Parallel
            // running all its records, so a lower bucket runs only on ticks where every higher
            // bucket reports Failure.
            Composite parGroup = new BehaviourTree.Selector(); 
            parGroup.Initiate(context);
            btree.entry.AddTask(parGroup);
            foreach (int key in decsendOrder)
            {
                Composite tempPar = new BehaviourTree.Parallel();
                tempPar.Initiate(context);
                parGroup.AddTask(tempPar);
                List<int> tempChanllenge = orderGroup[key];
                int tempFollow;
                bool outGroup;
                foreach (int tempkeyId in tempChanllenge)
                {
                    // Each record's follow chain is loaded into the same group, up to MaxChilds
                    // follows. A record that fails to load is logged and the rest of its chain
                    // skipped. The tree is still returned as loaded, with true.
                    tempFollow = tempkeyId;
                    // LoadRecord overwrites tempFollow with the next id in the chain; the chain
                    // ends when it hands back 0.
                    for (int numFollow = 0; tempFollow != 0; numFollow++)
                    {
                        if (numFollow > MaxChilds || ! BTSerialization.LoadRecord(tempFollow, tempPar, out tempFollow,out outGroup,0))
                        {
                            Debug.LogError("load ai tree composit error, treeid=" + treeId);
                            break;
                        }
                    }
                }
                
            }
            return true;
          
        }
        /// <summary>
        /// Logs a composite's subtree to the Unity console: each child on its own line, indented by
        /// one dash run per level and a bar, children of composites printed beneath their parent,
        /// then a closing "|&lt; " line for the composite at its outer level.
        /// </summary>
        static void printComposite(Composite composite)
        {
            printCurLevel++;
            string strIntent = string.Empty;
            for (int i = 0; i < printCurLevel; i++)
            {
                strIntent += "--------";
            }
            strIntent += "|";
            if (composite == null)
            {
                return;
            }
            foreach (Task task in composite.childs)
            {
                Debug.Log(strIntent + task.ToString());
                if (task is Composite)
                {
                    printComposite(task as Composite);
                }
            }

            printCurLevel--;
            strIntent = string.Empty;
            for(int i = 0; i < printCurLevel; i++)
            {
                strIntent += "--------";
            }
            Debug.Log(strIntent + "|< " + composite.ToString());
        }
        static void testMakeBTree(BTree btree)
        {

        }

    }
}
