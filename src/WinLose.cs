/*
 * Decides when a level is won or lost by listening to game-wide Messenger events and matching each
 * event against the configured conditions. Listeners are added in OnEnable and removed in
 * OnDisable, or as soon as the level ends. Each handler marks a matching condition as WinCompleted
 * or LoseCompleted, then asks CheckLevelEnd whether that condition's whole group now agrees. A
 * group ends the level only when every condition in it has reached the same state, and LevelEnd
 * then hands the result to the GameManager. Home destruction always ends the level as a loss
 * without consulting any group, and a player death does the same outside the endless tower unless
 * fort tanks are still alive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 作用: 检测游戏胜利和失败,游戏结束.
public class WinLose : MonoBehaviour {

    /// <summary>
    /// Cached in Awake, and used both for kill counts by tank type and to report the final result.
    /// </summary>
    private GameManager _gameManager;
    /// <summary>
    /// Running count of target building destructions for this component. It is never reset here, so
    /// it spans the whole level.
    /// </summary>
    private int _destroyedTargetBuilding;

    /// <summary>
    /// Each entry is a group whose conditions must all reach the same state. Groups are checked
    /// independently, so any one group finishing can end the level. The default is a single group
    /// built with CompleteWinCondition's own defaults.
    /// </summary>
    [Tooltip("默认失败条件为玩家死亡或基地被毁, 由脚本添加, 不需要手动挂脚本" + 
        "如需配置其他胜负条件, 则在关卡对应场景里手动创建GameObject, " + 
        "命名为'GameLogic Object', 挂WinLose脚本, 并配置参数, 灰掉这个GameObject")]
    public CompleteWinCondition[] winConditions = new CompleteWinCondition[] { new CompleteWinCondition() };

    /// <summary>
    /// The GameManager lookup relies on an object named exactly "GameManager" existing in the scene
    /// when this component wakes.
    /// </summary>
    void Awake() {
        LevelRoot.AddSystem<WinLose>(this);
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void OnEnable() {
        RegisterMessage();
    }

    void OnDisable() {
        UnregisterMessage();
    }

    /// <summary>
    /// Each AddListener here has a matching RemoveListener, with the same message name and delegate
    /// type, in UnregisterMessage, so the two lists must be edited together.
    /// </summary>
    void RegisterMessage() {
        Messenger.AddListener<GameObject>("LateTankDie", LateTankDie);
        Messenger.AddListener("AllEnemyDie", AllEnemyDie);
        Messenger.AddListener("OnHomeDestroyed", OnHomeDestroyed);
        Messenger.AddListener<float>("OnTimerTick", OnTimerTick);
        Messenger.AddListener<int>("OnScoreAdded", OnScoreAdded);
        Messenger.AddListener("OnTargetBuildingDestroyed", OnTargetBuildingDestroyed);
        Messenger.AddListener<GameObject>("OnTankArrive", OnTankArrive);
        Messenger.AddListener<int>("LateMapTileDestroy", OnMapTileDestroy);
    }

    void UnregisterMessage() {
        Messenger.RemoveListener<GameObject>("LateTankDie", LateTankDie);
        Messenger.RemoveListener("AllEnemyDie", AllEnemyDie);
        Messenger.RemoveListener("OnHomeDestroyed", OnHomeDestroyed);
        Messenger.RemoveListener<float>("OnTimerTick", OnTimerTick);
        Messenger.RemoveListener<int>("OnScoreAdded", OnScoreAdded);
        Messenger.RemoveListener("OnTargetBuildingDestroyed", OnTargetBuildingDestroyed);
        Messenger.RemoveListener<GameObject>("OnTankArrive", OnTankArrive);
        Messenger.RemoveListener<int>("LateMapTileDestroy", OnMapTileDestroy);
    }

    /// <summary>
    /// Dispatches by the dying tank's tag. A player death triggers a loss, an enemy death may
    /// complete kill-based win conditions, and a hostage death fails guard conditions.
    /// </summary>
    void LateTankDie(GameObject goTank) {
        // In endless tower mode a player death does nothing here.
        if (goTank.CompareTag("Player") && !PointsSystem.instance.IsInEndlessTower()) {

            // 当前是第十关, 只有4个坦克帮你战斗, 但是没法继续添加坦克到战斗列表
            // 因此不需要额外地判断当,死亡坦克是AI控制还是用户控制, 统一处理
            if (PointsSystem.instance.IsFortMode() && CFortSystem.instance.GetAliveFightTankNum() > 0) {
                return ;
            }

            LevelEnd(false);

        } else if (goTank.CompareTag("Enemy")) {
            // For each group, the first kill condition that becomes satisfied is marked and
            // checked, and the break then leaves that group's inner loop. Conditions still unmet
            // are tested again on later deaths.
            foreach (CompleteWinCondition condition in winConditions) {
                foreach (WinCondition cond in condition.conditions) {
                    if (cond.type == WinConditionType.WaveEnemyDie) {
                        
                        bool bAllWaveDead = true;
                        for (int i = 0; i < cond.parameters.Length; i++) {
                            // Each parameter's param1 is read as a wave number, and every listed
                            // wave must be fully dead.
                            if (!EnemyTankCreate.instance.IsWaveAllDead((int)cond.parameters[i].param1)) {
                                bAllWaveDead = false;
                                break;
                            }
                        }  
                        
                        if (bAllWaveDead) {
                            cond.stat = WinConditionStat.WinCompleted;
                            CheckLevelEnd(condition, cond.stat);
                            break;
                        }

                    } else if (cond.type == WinConditionType.TypeCountEnemyDie) {
                        
                        bool bAllTypeTankDead = true;
                        for (int i = 0; i < cond.parameters.Length; i++) {
                            // param1 is a tank type and param2 the required kill count. For
                            // example, {(2, 5)} completes only once five type-2 tanks have been
                            // killed.
                            if (_gameManager.GetKilledTankNumOfType((int)cond.parameters[i].param1) < cond.parameters[i].param2) {
                                bAllTypeTankDead = false;
                                break;
                            }
                        }

                        if (bAllTypeTankDead) {
                            cond.stat = WinConditionStat.WinCompleted;
                            CheckLevelEnd(condition, cond.stat);
                            break;
                        }
                    }
                }
            }
        } else if (goTank.CompareTag("Hostage")) {
            foreach (CompleteWinCondition condition in winConditions) {
                foreach (WinCondition cond in condition.conditions) {
                    // Losing the hostage marks the first GuardNPC condition in each group as lost.
                    if (cond.type == WinConditionType.GuardNPC) {
                        cond.stat = WinConditionStat.LoseCompleted;
                        CheckLevelEnd(condition, cond.stat);
                        break;
                    }
                }
            }
        }
    }


    void OnHomeDestroyed() {
        LevelEnd(false);
    }

    void AllEnemyDie() {
        foreach (CompleteWinCondition condition in winConditions) {
            foreach (WinCondition cond in condition.conditions) {
                // Both condition types are treated as won by the same all-enemies-dead event.
                if (cond.type == WinConditionType.DestroyEnemyBase || cond.type == WinConditionType.AllEnemyDie) {
                    cond.stat = WinConditionStat.WinCompleted;
                    CheckLevelEnd(condition, cond.stat);
                    break;
                }
            }
        }
    }

    void OnTimerTick(float timer) {
        foreach (CompleteWinCondition condition in winConditions) {
            foreach (WinCondition cond in condition.conditions) {
                // parameters[0].param1 is the threshold in the timer's own units, so at least one
                // parameter is required. With param1 60, a tick reporting 60 or more wins a
                // SurviveTime condition and loses a TimeLimit condition.
                if (cond.type == WinConditionType.SurviveTime && timer >= cond.parameters[0].param1) {
                    cond.stat = WinConditionStat.WinCompleted;
                    CheckLevelEnd(condition, cond.stat);
                    break;
                } else if (cond.type == WinConditionType.TimeLimit && timer >= cond.parameters[0].param1) {
                    cond.stat = WinConditionStat.LoseCompleted;
                    CheckLevelEnd(condition, cond.stat);
                    break;
                }
            }
        }
    }

    void OnScoreAdded(int score) {
        foreach (CompleteWinCondition condition in winConditions) {
            foreach (WinCondition cond in condition.conditions) {
                // Compares the score carried by the event, not a sum kept here. With param1 1000,
                // an event carrying 1000 or more wins.
                if (cond.type == WinConditionType.ReachScore && score >= cond.parameters[0].param1) {
                    cond.stat = WinConditionStat.WinCompleted;
                    CheckLevelEnd(condition, cond.stat);
                    break;
                }
            }
        }
    }

    void OnTargetBuildingDestroyed() {
        foreach (CompleteWinCondition condition in winConditions) {
            foreach (WinCondition cond in condition.conditions) {
                if (cond.type == WinConditionType.DestroyTargetBuilding) {
                    // The shared counter goes up once for every DestroyTargetBuilding condition
                    // visited during this event. With one such condition and param1 3, the third
                    // destroyed building wins.
                    _destroyedTargetBuilding++;
                    if (_destroyedTargetBuilding >= cond.parameters[0].param1) {
                        cond.stat = WinConditionStat.WinCompleted;
                        CheckLevelEnd(condition, cond.stat);
                        break;
                    }
                }
            }
        }
    }
    // 检测NPC是否达到指定地点
    void OnTankArrive(GameObject goTank) {
        // Only hostage arrivals count here. The first GuardNPC condition in each group is marked
        // won, the opposite of what a hostage death does in LateTankDie.
        if (goTank.CompareTag("Hostage")) {
            foreach (CompleteWinCondition condition in winConditions) {
                foreach (WinCondition cond in condition.conditions) {
                    if (cond.type == WinConditionType.GuardNPC) {
                        cond.stat = WinConditionStat.WinCompleted;
                        CheckLevelEnd(condition, cond.stat);
                        break;
                    }
                }
            }
        }    
    }


    void OnMapTileDestroy(int mapTileID) {

        // Tile ID 0 is ignored before any condition is checked.
        if (mapTileID == 0) {
            return ;
        }

        foreach (CompleteWinCondition condition in winConditions) {
            foreach (WinCondition cond in condition.conditions) {
                if (cond.type == WinConditionType.ProtectBuilding) {
                    bool bAllMapTileDestroyed = true;
                    for (int i = 0; i < cond.parameters.Length; i++) {
                       // Each parameter pairs a tile ID (param1) with the destroyed count needed
                       // (param2). With {(5, 2)}, the second destroyed tile of ID 5 loses the
                       // ProtectBuilding condition.
                       if (DestroyedMapTilesData.instance.GetDestroyedMapTileNum((int)cond.parameters[i].param1) < cond.parameters[i].param2) {
                            bAllMapTileDestroyed = false;
                            break;
                       } 
                    }
                    if (bAllMapTileDestroyed) {
                        cond.stat = WinConditionStat.LoseCompleted;
                        CheckLevelEnd(condition, cond.stat);
                        break;
                    }

                } else if (cond.type == WinConditionType.DestroyEnemyBuilding) {
                    // Same tile count test as above, but reaching it wins instead of losing.
                    bool bAllMapTileDestroyed = true;
                    for (int i = 0; i < cond.parameters.Length; i++) {
                        if (DestroyedMapTilesData.instance.GetDestroyedMapTileNum((int)cond.parameters[i].param1) < cond.parameters[i].param2) {
                            bAllMapTileDestroyed = false;
                            break;
                        } 
                    }
                    if (bAllMapTileDestroyed) {
                        cond.stat = WinConditionStat.WinCompleted;
                        CheckLevelEnd(condition, cond.stat);
                        break;
                    }
                }
            }
        }
    }

    // 分离胜利条件和失败条件, 检测是否胜利或失败
    void CheckLevelEnd(CompleteWinCondition completeCondition, WinConditionStat stat) {
        // Returns at the first condition whose state differs from the one just set. A None state
        // means that condition is simply not met yet. The opposite completed state means win and
        // lose conditions were mixed in one group, which is logged as a configuration error.
        foreach (WinCondition cond in completeCondition.conditions) {
            if (cond.stat != stat) {
                if (cond.stat != WinConditionStat.None) {
                    Debug.LogError("胜负条件配置有误, 胜利条件和失败条件应该分离!");
                }
                return ;
            }
        }
        // Reached only when every condition in the group shares the same stat.
        LevelEnd(stat == WinConditionStat.WinCompleted ? true : false);
    }

    IEnumerator SlowMotion() {

        Time.timeScale = 0.7f;
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 1f;
    }

    IEnumerator MoveCamera() {

        Vector3 pos = EnemyTankCreate.instance.lastDeadEnemyPos;
        Vector3 cameraPos = Camera.main.transform.position;
        Vector3 destPos = new Vector3(pos.x, cameraPos.y, pos.z);


        float destSize = 0.6f;
        float move = 0f;

        GameObject effect = Instantiate(Resources.Load("Effect/Scene_0013")) as GameObject;
        effect.transform.position = pos;
        effect.transform.localScale = Vector3.one;
        effect.transform.localRotation = Quaternion.identity;

        (Camera.main.GetComponent<CameraControl>()).enabled = false;

        // Zooms from size 10 toward 6 as move goes 0 to 1, at 1.5 per second of fixed time. The
        // loop tests for 0.65, which the size (never below 6) does not reach, so once entered it
        // never ends.
        while (Camera.main.orthographicSize > 0.65f) {
            move += Time.fixedDeltaTime * 1.5f;
            Camera.main.transform.position = Vector3.Lerp(cameraPos, destPos, move);
            Camera.main.orthographicSize = Mathf.Lerp(1f, destSize, move) * 10;
            yield return new WaitForFixedUpdate();
        }
    }


    /// <summary>
    /// Unregistering straight after GameOver stops later events from reaching this component's
    /// handlers and re-evaluating conditions.
    /// </summary>
    void LevelEnd(bool isVictory) {
        _gameManager.GameOver(isVictory);
        UnregisterMessage();
    }


}
