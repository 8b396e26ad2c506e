/*
 * Steers a fired missile toward a target on the XZ plane. SetTrackGameObject stops the rigidbody
 * and starts a FIRE phase, in which the missile flies straight along +z at m_fMoveSpeed for 0.3
 * seconds. It then switches to TRACK, turning to face the target and moving toward it at 5 units
 * per second. If "OnTankDie" reports the tracked tank, the missile heads for that tank's last
 * position in the DIE state and explodes within 0.3 units of it. Any other state destroys it
 * through DestoryAmmo.
 */
using UnityEngine;

public class TrackPath : MonoBehaviour
{
    // 默认移动速度
    public float m_fMoveSpeed = 10.0f;

    private GameObject m_TrackObject;
    private FLY_STATE m_State;
    private Vector3 m_Speed;
    private float m_Time;
    /// <summary>
    /// Position captured when the tracked tank dies; the DIE state steers here instead of toward
    /// the object.
    /// </summary>
    private Vector3 m_LastPos = Vector3.zero;

    void Start()
    {
        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
        AudioManager.instance.PlayEffectSoundByType(ClipType.MISSILE_TRACKING, true, gameObject.GetInstanceID());
    }

    void Update()
    {
        if (m_State == FLY_STATE.FIRE)
        {
            if ((Time.time - m_Time) >= 0.3f)
            {
                m_State = FLY_STATE.TRACK;
            }
            else
            {
                Vector3 pos = gameObject.transform.position;
                pos.z += m_fMoveSpeed * Time.deltaTime;
                gameObject.transform.position = pos;
            }
        }
        else if (m_State == FLY_STATE.TRACK || m_State == FLY_STATE.DIE)
        {
            Vector3 pos = m_LastPos;
            if (m_State == FLY_STATE.TRACK)
            {
                pos = m_TrackObject.transform.position;
            }

            float angle = GetRotateAngle(this.transform.position, pos);
            Vector3 rotateAngle = Vector3.zero;
            rotateAngle.y = angle;

            this.transform.localEulerAngles = rotateAngle;

            //球的移动。
            Vector3 move = pos - this.transform.position;
            // The vertical difference is dropped, so the missile keeps its height and moves only
            // horizontally.
            move.y = 0;
            Vector3 dis = gameObject.transform.position;
            dis += move.normalized * Time.deltaTime * 5;
            gameObject.transform.position = dis;

            //残骸到达指定距离，移除。
            if (m_State == FLY_STATE.DIE)
            {
                // The target height is matched to the missile's, so the 0.3 arrival check measures
                // horizontal distance only.
                pos.y = dis.y;
                if (Vector3.Distance(pos, dis) <= 0.3f)
                {
                    DestoryAmmo();
                }
            }

        }
        else
        {
            DestoryAmmo();
        }
    }

    //-------------------------------------
    // 方法
    //-------------------------------------

    private void DestoryAmmo()
    {
        if (gameObject == null)
            return;
        AudioManager.instance.StopEffectSoundByType(ClipType.MISSILE_TRACKING, gameObject.GetInstanceID());

        Hit hit = gameObject.GetComponent<Hit>();
        if (hit)
        {
            hit.ForceExplode();

            // The TrackPath component is removed before the ammo is destroyed, so its Update no
            // longer drives the missile.
            TrackPath tp = gameObject.GetComponent<TrackPath>();
            if (tp)
            {
                Destroy(tp);
            }

            hit.DestroyAmmo();
        }
    }

    private void OnTankDie(GameObject goTank)
    {
        if (m_TrackObject != goTank)
        {
            return;
        }

        m_TrackObject = null;
        m_State = FLY_STATE.DIE;
        m_LastPos = goTank.transform.position;
    }

    public void SetTrackGameObject(GameObject go)
    {
        m_TrackObject = go;
        m_Speed = this.gameObject.rigidbody.velocity;

        this.gameObject.rigidbody.velocity = Vector3.zero;
        this.transform.localEulerAngles = Vector3.zero;
        m_Time = Time.time;
        m_State = FLY_STATE.FIRE;
    }

    /// <summary>
    /// Maps XZ onto a 2D plane (z becomes y), takes the unsigned angle between the direction and
    /// +x, picks the sign from the cross product with +x, then adds 90 to give a Y rotation. A
    /// target straight ahead along +z gives angle 90 with cross z positive, so -90+90 = 0. A target
    /// along +x gives angle 0 with cross z zero, so the result is 90.
    /// </summary>
    private float GetRotateAngle(Vector3 from, Vector3 to)
    {
        from.y = from.z;

        from.z = 0;

        to.y = to.z;

        to.z = 0;

        Vector3 d = (to - from).normalized;
        Vector3 c = Vector3.Cross(Vector3.right, d);

        Vector2 d1 = new Vector2(d.x, d.y);

        Vector2 c1 = Vector2.right;

        if (c.z > 0)
            return (-Vector3.Angle(d1, c1)) + 90;
        else
            return Vector3.Angle(d1, c1) + 90;
    }

    enum FLY_STATE
    {
        FIRE,    // 开始阶段
        TRACK,   // 跟踪
        DIE
    };
}
