/// <summary>
/// 使GameObject保持左或右的移动
/// 速度越来越慢
/// </summary>

using UnityEngine;

public class MoveToTargetSide : MonoBehaviour
{
    [Tooltip("追随的目标对象")]
    public Transform target;
    [Tooltip("追随目标的可偏移量")]
    public float FollowOffset;
    [HideInInspector]
    public bool MoveLeft;   //true为左移，false为右移
    [HideInInspector]
    public float speedRatio;
    private Vector3 _velocity;
    private float _moveTimer;
    /// <summary>
    /// A random shift of up to FollowOffset either way, drawn on each enable and added to the
    /// horizontal gap, so the object settles beside the target rather than on it.
    /// </summary>
    private float _randomPosoffset;
    [Tooltip("自身宽度的一半")]
    public float Radius = 1.0f;

    void OnEnable()
    {
        if (moveSpeed <= 0.0f)
        {
            moveSpeed = 1.0f;
        }
        speedRatio = 1.0f;
        _moveTimer = 0.0f;
        // With FollowOffset zero or less, the previous offset is kept; it starts at zero.
        if (FollowOffset > 0.0f)
        {
            _randomPosoffset = Random.Range(-FollowOffset, FollowOffset);
        }
        Turn();
        NotifyMoving();
    }

    void Update()
    {
        _moveTimer += Time.deltaTime;
        // After timeSpan the object stops moving and sends OnFollowingTimeout every frame, because
        // the timer is not reset here.
        if (_moveTimer >= timeSpan)
        {
            SendMessage("OnFollowingTimeout", SendMessageOptions.DontRequireReceiver);
            return;
        }
        else
        {
            // Direction is re-evaluated only every fifth frame.
            if (Time.frameCount % 5 == 0)
            {
                Turn();
                NotifyMoving();
            }

            transform.Translate(_velocity * Time.deltaTime);
        }
    }

    void Turn()
    {
        if (target == null)
        {
            _velocity = Vector3.zero;
            SendMessage("OnFollowingTimeout", SendMessageOptions.DontRequireReceiver);
            return;
        }
        float speedRatio1 = speedRatio;

        Vector3 diff = this.transform.position - target.position;
        // With Radius above 1, speed scales with the horizontal gap: Radius 2 and a gap of 1 give
        // half speed, and gaps beyond Radius use full speed. Otherwise speedRatio applies.
        if (Radius > 1.0f)
        {
            speedRatio1 = Mathf.Min(1.0f, Mathf.Abs(diff.x / Radius));
        }

        float deverticalLine = diff.x + _randomPosoffset;
        // A positive value means this object lies to the right of the shifted target, so it moves
        // left.
        if (deverticalLine > 0.0f)  
        {
            _velocity = Vector3.left * moveSpeed * speedRatio1;
            MoveLeft = true;
        }
        else if (deverticalLine < 0.0f)
        {
            _velocity = Vector3.right * moveSpeed * speedRatio1;
            MoveLeft = false;
        }
        else
        {
            _velocity = Vector3.zero;
        }
    }

    void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.CompareTag("Border"))
        {
            _velocity = Vector3.zero;
            SendMessage("OnMoving", 0, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void NotifyMoving()
    {
        int moveDir = 0;
        // Reports -1 for left, 1 for right and 0 when still.
        if (_velocity.x != 0.0f)
        {
            moveDir = (_velocity.x < 0) ? -1 : 1;
        }
        SendMessage("OnMoving", moveDir, SendMessageOptions.DontRequireReceiver);
    }

    [Tooltip("移动的速度")]
    public float moveSpeed = 1.0f;

    [Tooltip("追随目标的时间长度")]
    public float timeSpan = 5.0f;
}
