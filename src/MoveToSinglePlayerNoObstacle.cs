/*
 * Chases the object named Player in axis-aligned legs, setting rigidbody velocity at speed each
 * physics step. The x gap to the sampled player position is closed first, then the z gap. stopMove
 * halts it, and losing the player sets velocity to zero.
 */
using UnityEngine;

/// <summary>
/// 使目标沿最优路径前进
/// </summary>
public class MoveToSinglePlayerNoObstacle : MonoBehaviour, IMoveControl
{
    //boss移动速度
    [Tooltip("boss移动速度")]
    public float _speed = 2.0f;

    [Tooltip("boss刷新路径的间隔")]
    public float updatePathTime = 8.0f;
    //当前速度和方向

    private Vector3 velocity = Vector3.zero;

    private float deltaPathTimer;
    private Vector3 backupPos;

    // Use this for initialization
    void Start()
    {
        target = GameObject.Find("Player");
        if (target == null)
        {
            Debug.Log("Player tank is null");
        }

        velocity = Vector3.zero;
        // Starting at the interval makes the first step sample the player; the timer is never
        // reset afterwards, so the position is read again on every physics step from then on.
        deltaPathTimer = updatePathTime;
    }

    void FixedUpdate()
    {
        deltaPathTimer += Time.fixedDeltaTime;
        if (deltaPathTimer >= updatePathTime)
        {
            target = GameObject.Find("Player");
            if (target == null)
            {
                velocity = Vector3.zero;
                rigidbody.velocity = velocity;
                return;
            }

            backupPos = target.transform.position;
        }

        if (target == null)
        {
            return;
        }

        if (stopMove)
        {
            velocity = Vector3.zero;
        }
        else
        {
            //刷新速度信息
            Vector3 dir = Vector3.zero;

            //先判断X轴向
            if (Mathf.Abs(this.transform.position.x - backupPos.x) > 1E-2f)
            {
                Vector3 posInAxis = backupPos;
                posInAxis.z = this.transform.position.z;
                dir = posInAxis - this.transform.position;
                // Within 0.05 the position snaps onto the axis target instead of stepping past it
                // at full speed.
                if (dir.magnitude < 0.05)
                {
                    this.transform.position = posInAxis;
                    dir = Vector3.zero;
                }
            }
            else if (Mathf.Abs(this.transform.position.z - backupPos.z) > 1E-2f)
            {
                Vector3 posInAxis = backupPos;
                posInAxis.x = this.transform.position.x;
                dir = posInAxis - this.transform.position;
                if (dir.magnitude < 0.05)
                {
                    this.transform.position = posInAxis;
                    dir = Vector3.zero;
                }
            }
            velocity = dir.normalized * speed;//更新速度
        }
        rigidbody.velocity = velocity;//赋值
    }

    public GameObject target { get; set; }

    public float speed
    {
        get { return _speed; }
        set { _speed = value; }
    }

    public bool stopMove { get; set; }
}
