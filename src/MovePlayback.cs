/*
 * Plays the Recorder list of movement steps on the rigidbody as a looping script. MoveCo sets a
 * velocity for each step, waits the step's time, then advances, wrapping to the first step after
 * the last one. OnEnable restarts the sequence from step one, and a Border collision can halt
 * motion until the next step. The IMoveControl speed is the fallback for steps without their own
 * speed.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class MovePlayback : MonoBehaviour, IMoveControl
{
    [Tooltip("移动指令序列")]
    public MoveRecorder[] Recorder;

    private bool _stopMove = false;
    private float _speed = 0.0f;
    private Vector3 _originPos;

    #region 实现IMoveControl

    public bool stopMove
    {
        get { return _stopMove; }
        set { _stopMove = value; }
    }

    public float speed
    {
        get { return _speed; }
        set { _speed = value; }
    }

    public GameObject target { get; set;}
    #endregion

    void Awake()
    {
        // Captured once, so ReturnBack heads to the position held at Awake, not the position at
        // each re-enable.
        _originPos = transform.position;
    }

    void OnEnable()
    {
        // Stops any earlier run so that two sequences never fight over the velocity after
        // re-enabling.
        StopAllCoroutines();
        StartCoroutine(MoveCo());
    }

    IEnumerator MoveCo()
    {
        // k is the current step and r counts the sub-moves within a random step; an empty Recorder
        // ends the coroutine at once.
        int recordCount = Recorder.Length;
        int k = 0;
        int r = 0;
        Vector3 velocity = Vector3.zero;
        float duration = 0.0f;
        bool fixedTime = false;
        while (k < recordCount)
        {
            MoveRecorder mr = Recorder[k];
            switch (mr.Mode)
            {
                case EMoveMode.Idle:
                    velocity = Vector3.zero;
                    fixedTime = true;
                    break;
                case EMoveMode.MoveLeft:
                    velocity = Vector3.left;
                    fixedTime = true;
                    break;
                case EMoveMode.MoveRight:
                    velocity = Vector3.right;
                    fixedTime = true;
                    break;
                case EMoveMode.MoveUp:
                    velocity = Vector3.forward;
                    fixedTime = true;
                    break;
                case EMoveMode.MoveDown:
                    velocity = Vector3.back;
                    fixedTime = true;
                    break;
                // This moves toward the spawn point, because the direction is origin minus current
                // position.
                case EMoveMode.ReturnBack:
                    velocity = _originPos - this.transform.position;
                    velocity.y = 0.0f;
                    velocity.Normalize();
                    fixedTime = true;
                    break;
                case EMoveMode.MoveRandomHorizonal:
                    // Random modes spend a quarter of Duration on each sub-move and pick a new
                    // direction each time; after four sub-moves the step advances.
                    velocity = (Random.value < 0.5f) ? Vector3.left : Vector3.right;
                    duration = mr.Duration / 4.0f;
                    fixedTime = false;
                    break;
                case EMoveMode.MoveRandomVertical:
                    velocity = (Random.value < 0.5f) ? Vector3.forward : Vector3.back;
                    duration = mr.Duration / 4.0f;
                    fixedTime = false;
                    break;
                case EMoveMode.MoveRandom4Dirs:
                {
                    if (Random.value < 0.5f)
                    {
                        velocity = (Random.value < 0.5f) ? Vector3.left : Vector3.right;
                    }
                    else
                    {
                        velocity = (Random.value < 0.5f) ? Vector3.forward : Vector3.back;
                    }
                    duration = mr.Duration / 4.0f;
                    fixedTime = false;
                    break;

                }
            }
            // A positive step Speed overrides the component speed.
            rigidbody.velocity = velocity * ((mr.Speed > 0.0f) ? mr.Speed : _speed);
            if (fixedTime)
            {
                duration = mr.Duration;
                // A Duration under 0.1 switches to distance-based timing: Distance 6 at speed 3
                // waits 2 s.
                if (duration < 0.1f)
                {
                    duration = mr.Distance / ((mr.Speed > 0.0f) ? mr.Speed : _speed);
                }
                k++;
            }
            else
            {
                // Short random sub-moves fall back to 0.3 to 0.6 s. Example: Duration 0.2 gives
                // 0.05 per quarter, so a random time is used instead.
                if (duration < 0.1f)
                {
                    duration = Random.Range(0.3f, 0.6f);
                }
                r++;
                if (r >= 4)
                {
                    k++;
                    r = 0;
                }
            }

            yield return new WaitForSeconds(duration);
            if (k >= recordCount)
            {
                k = 0;
            }
        }


    }

    void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.CompareTag("Border"))
        {
            if (hit.contacts != null && hit.contacts.Length > 0)
            {
                Vector3 normal = hit.contacts[0].normal;
                // Stops only when moving mostly into the border: a dot below -0.75 means within
                // about 41 degrees of head-on, and sliding along the border continues. The next
                // step sets a new velocity.
                if (Vector3.Dot(rigidbody.velocity.normalized, normal) < -0.75f)
                {
                    rigidbody.velocity = Vector3.zero;
                }
            }
        }
    }
}
