/*
 * Armed train turret that follows the MovePath polyline at MoveSpeed and fires from its fire
 * points every ShootFrequence seconds. Awake loads tank attributes and drop settings. Start finds
 * the model, weapon and fire points, puts the train on the first point, and finds where the path
 * loops: the first earlier point equal to the last one, or the last index if there is none.
 * FixedUpdate steers toward the next point and, on passing it, snaps there and turns toward the
 * one after.
 */
using UnityEngine;

/// <summary>
/// 列车炮台的行为
/// </summary>
[RequireComponent(typeof(TankBase))]
public class Train : MonoBehaviour
{
    public int WeaponID = 2005; //炮配置ID
    public float ShootFrequence = 3f;   //炮弹频率
    public int DropBuffID;  //掉落的道具ID
    public Vector3[] MovePath;  //移动的路线(第一个为初始位置，最后一个为终点，中间是折线的拐点，折线允许闭环)
    public float MoveSpeed;     //移动速度

    private WeaponMode _weaponMode; //炮配置
    private FirePoint[] _firePoints;    //发射点
    private float _shootTimer;          //发射bullet的计时
    private int _loopPointIndex = 0;    //折线的闭合点的待路线上的索引
    private int _currentPointIndex = 0; //当前移动到路线上的第几个点

    void Awake()
    {
        TankBase tb = GetComponent<TankBase>();
        if (tb == null)
        {
            enabled = false;
            return;
        }
        tb.InitTankAttrFromPrefab();
        DropAfterTankDied drop = gameObject.GetComponent<DropAfterTankDied>();
        drop.InitializeDrops(DropBuffID);
    }

    void Start()
    {
        model = transform.Find("model");
        _weaponMode = new WeaponMode(WeaponID);
        InstallFirePoints();
        _shootTimer = 0;

        //初始化之间的路线
        _loopPointIndex = MovePath.Length - 1;
        for (int i = 0; i < MovePath.Length - 1; i++)
        {
            // Example: for a path A,B,C,D,B the last point equals index 1, so _loopPointIndex is 1
            // and the train runs A→B→C→D→B→C→D and so on.
            if (MovePath[i] == MovePath[MovePath.Length - 1])
            {
                _loopPointIndex = i;
                break;
            }
        }
        transform.position = MovePath[0];
    }

    Transform model;
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the timer grows by
        // fixedDeltaTime on each call.
        _shootTimer += Time.deltaTime;
        int destPointIndex = GetDestPointIndex();
        Vector3 dirVec = GetDirVector();
 
        //如果到了目标点则更换当前坐标和目标坐标对应坐标
        if (IsDestArrived(dirVec))
        {
            transform.position = MovePath[destPointIndex];
            _currentPointIndex = destPointIndex;

            destPointIndex = GetDestPointIndex();
            dirVec = GetDirVector();
        }
        rigidbody.velocity = dirVec * MoveSpeed;
 
        //一定要只有一个轴有位移的时候才有效,否则，可能受力影响导致comst.rb.xxx轴的影响
        if (Mathf.Abs(dirVec.x) == 1)
        {
            rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionX;
            rigidbody.constraints |= RigidbodyConstraints.FreezePositionZ;
        }
        else if (Mathf.Abs(dirVec.z) == 1)
        {
            rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionZ;
            rigidbody.constraints |= RigidbodyConstraints.FreezePositionX;
        }

        //火车机车方向调整
        if (dirVec.x == 1)
            model.localScale = new Vector3(-1, 1, 1);
        else if(dirVec.x == -1)
            model.localScale = new Vector3(1, 1, 1);

        if (_shootTimer >= ShootFrequence)
        {
            Shoot();
            _shootTimer = 0;
        }
    }

    /// <summary>
    /// Arrival is tested only along the axis of motion, so a point counts as reached once the train
    /// passes it; a diagonal direction matches no branch and is never reported as arrived.
    /// </summary>
    private bool IsDestArrived(Vector3 dirVec)
    {
        int destIndex = GetDestPointIndex();
        if (dirVec.x == 1)
        {
            return MovePath[destIndex].x <= transform.position.x;
        }
        else if (dirVec.x == -1)
        {
            return MovePath[destIndex].x >= transform.position.x;
        }
        else if (dirVec.z == 1)
        {
            return MovePath[destIndex].z <= transform.position.z;
        }
        else if (dirVec.z == -1)
        {
            return MovePath[destIndex].z >= transform.position.z;
        }

        return false;
    }

    private int GetDestPointIndex()
    {
        // From the second to last point it goes to _loopPointIndex, which is the last point itself
        // when the path does not loop.
        return _currentPointIndex + 1 < MovePath.Length - 1 ? _currentPointIndex + 1 : _loopPointIndex;
    }

    private Vector3 GetDirVector()
    {
        // Normalising makes one component exactly ±1 on an axis-aligned segment, which the axis
        // checks depend on; at the end of an open path both points are the same, the vector is
        // zero, and the train stops.
        return (MovePath[GetDestPointIndex()] - MovePath[_currentPointIndex]).normalized;
    }

    private void Shoot()
    {
        foreach (FirePoint fp in _firePoints)
        {
            if (fp != null)
            {
                fp.Fire(_weaponMode, false, null);
            }
        }
    }

    private void InstallFirePoints()
    {
        if (_weaponMode == null)
            return;

        if (_firePoints == null)
        {
            // Eight children named FirePoints/firepoint0 to firepoint7 are looked up; any that are
            // missing stay null and Shoot skips them.
            _firePoints = new FirePoint[8];
            for (int i = 0; i < _firePoints.Length; i++)
            {
				Transform t = transform.FindChild("FirePoints/firepoint" + i);
				if(t != null)
				{
					_firePoints[i] = t.GetComponent<FirePoint>();
				}
				else
				{
					_firePoints[i] = null;
				}
            }
		}
    }
}
