/*
 * Moves the object back and forth along world X between its start position and a point
 * m_MoveDistance away, and keeps damaging tagged tanks while they stay inside its trigger.
 * OnTriggerEnter and OnTriggerExit keep a list of the tanks inside, each with its own countdown.
 * Each Update first moves the object, then ticks those countdowns and hurts any tank whose
 * countdown has reached zero. In endless tower mode the object destroys itself once the camera has
 * moved 12 or more units past it in z.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 齿轮的控制类
/// </summary>
public class Gearwheel : MonoBehaviour {
    public enum START_MOVE_DIR { LEFT_TO_RIGHT, RIGHT_TO_LEFT }

    //进入齿轮中的玩家的数据缓存
    private struct EnterGameObject {
        public GameObject go;
        public float deltaTime;
    }

    [Tooltip("起始运行方向")]
    public START_MOVE_DIR m_MoveDir;
    [Tooltip("是否伤害敌方Tank")]
    public bool m_HurtEnemy;
    [Tooltip("齿轮行进距离")]
    public float m_MoveDistance = 5f;
    [Tooltip("运行速度值")]
    public float m_MoveSpeed = 1f;
    [Tooltip("Tank碰到时产生的伤害")]
    public int m_HurtValue = 200;
    [Tooltip("伤害产生间隔(秒)")]
    public float m_HurtTimeSpace = 1f;

    private Vector3 m_EndPos  = Vector3.zero;
    private Vector3 m_BeginPos = Vector3.zero;
    private Vector3 m_CurrSpeed = Vector3.zero;

    private List<EnterGameObject> m_EnterPlayerList = new List<EnterGameObject>();
    void Start() {
        Vector3 pos = Vector3.zero;
        // Absolute values mean a negative distance or speed set in the inspector cannot reverse
        // the motion; only m_MoveDir picks the starting direction.
        pos.x = Mathf.Abs(m_MoveDistance);
        m_BeginPos = this.transform.position;
        if (m_MoveDir == START_MOVE_DIR.LEFT_TO_RIGHT) {
            m_EndPos = m_BeginPos + pos;
            m_CurrSpeed.x = Mathf.Abs(m_MoveSpeed);
        } else {
            m_EndPos = m_BeginPos - pos;
            m_CurrSpeed.x = -Mathf.Abs(m_MoveSpeed);
        }
    }

    void Update() {
        UpdateMovePos();
        UpdateHurt();

        if (PointsSystem.instance.IsInEndlessTower()) {
            //如果位置已经低于相机移动位置了，那么就销毁
            if ((Camera.main.transform.position.z - this.transform.position.z) >= 12f) {
                Destroy(this.gameObject);
            }
        }

    }

    /// <summary>
    /// 更新Pos
    /// </summary>
    private void UpdateMovePos() {
        this.transform.position = this.transform.position + m_CurrSpeed * Time.deltaTime;
        if (m_MoveDir == START_MOVE_DIR.LEFT_TO_RIGHT) {
            // Reverses once the bound in the current direction of travel is reached or passed. The
            // sign check stops it from flipping again every frame while still past the bound.
            // Example: begin x 0, distance 5, speed 1: it moves right until x ≥ 5, then left until
            // x ≤ 0.
            if ((this.transform.position.x >= m_EndPos.x && m_CurrSpeed.x > 0)
                || (this.transform.position.x <= m_BeginPos.x && m_CurrSpeed.x < 0)) {
                m_CurrSpeed *= -1f;
            }
        } else {
            if ((this.transform.position.x <= m_EndPos.x && m_CurrSpeed.x < 0)
                || (this.transform.position.x >= m_BeginPos.x && m_CurrSpeed.x > 0)) {
                m_CurrSpeed *= -1f;
            }
        }
    }

    private void UpdateHurt() {
        if (m_EnterPlayerList.Count <= 0)
            return;

        for (int i = 0; i < m_EnterPlayerList.Count; i++) {
            EnterGameObject data = m_EnterPlayerList[i];
            // New entries start at 0, so a tank is hurt on the first Update after it enters and
            // then about every m_HurtTimeSpace seconds; the frame that deals damage does not count
            // down.
            if (data.deltaTime <= 0 && data.go != null) {
                Health health = data.go.GetComponent<Health>();
                if (health == null) {
                    // The write-back below is skipped, so an entry without Health stays at zero
                    // and is checked again every frame.
                    continue;
                }
                health.Hurt(m_HurtValue);
                data.deltaTime = (m_HurtTimeSpace);
            } else {
                data.deltaTime -= Time.deltaTime;
            }
            m_EnterPlayerList[i] = data;
        }
    }

    void OnTriggerEnter(Collider hit) {
        if (null == hit.gameObject)
            return;
        string tag = hit.gameObject.tag;
        if (tag == "Player" || (m_HurtEnemy && tag == "Enemy")) {
            EnterGameObject data;
            data.deltaTime = (0.0f);
            data.go = hit.gameObject;
            m_EnterPlayerList.Add(data);
        }
    }

    void OnTriggerExit(Collider hit) {
        if (null == hit.gameObject)
            return;
        string tag = hit.gameObject.tag;
        if (tag == "Player" || (m_HurtEnemy && tag == "Enemy")) {
            // Removes only the first matching entry and returns at once, so the foreach never
            // continues over the list it has just changed.
            foreach (EnterGameObject data in m_EnterPlayerList) {
                if (data.go == hit.gameObject) {
                    m_EnterPlayerList.Remove(data);
                    return;
                }
            }
        }
    }
}
