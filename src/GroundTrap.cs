/*
 * Trigger trap that catches a qualifying tank once its bounds centre comes within Radius of the
 * trap's centre. It then snaps the tank onto the trap horizontally, sends it an OnDropTrap message
 * and takes LoseHP from its Health. In PvP only the local tank decides its own fall and reports it
 * to the server; a remote tank falls only when its synced DragReasonSynced is 1. If the tank has
 * no more than LoseHP left, the damage waits 0.6 seconds in a coroutine.
 */
using UnityEngine;
using System.Collections;

public class GroundTrap : MonoBehaviour 
{
    [Tooltip("复活后的出生地，可挪动白色的方块来设置坐标，要将方块中心对齐在格子线的交点上")]
    public Transform SpawnPoint;
    [Tooltip("判断掉落的误差半径")]
    public float Radius = 0f;
    [Tooltip("扣多少滴血")]
    public float LoseHP;
    [Tooltip("哪些tag的物体会触发陷阱，多个用|隔开")]
    public string Tags = null;

    void OnEnable()
    {
        if (SpawnPoint != null)
        {
            Vector3 pos = SpawnPoint.localPosition;
            // Rounding puts the spawn marker on a grid intersection, e.g. local x 3.4 becomes 3
            // and 3.6 becomes 4; z is left as it was.
            pos.x = Mathf.RoundToInt(pos.x);
            pos.y = Mathf.RoundToInt(pos.y);
            SpawnPoint.localPosition = pos;
            SpawnPoint.gameObject.SetActive(false);
        }
    }

    void OnTriggerStay(Collider other)
    {
        // With no Tags every collider passes; otherwise the object's tag only has to appear
        // somewhere in the string, so "Player|Enemy" matches either tag.
        if (string.IsNullOrEmpty(Tags) || Tags.IndexOf(other.tag) != -1)
        {
            TankAction ta = other.gameObject.GetComponent<TankAction>();
            if (ta == null)
            {
                return;
            }
            if (!BattleFieldControl.bIsPvpMode || ta.isLocalTank)
            {
                // Squared lengths are compared so no square root is needed; with Radius 0.5 a tank
                // whose centre is under 0.5 units from the trap centre falls.
                Vector3 dist = collider.bounds.center - other.bounds.center;
                if (dist.sqrMagnitude < Radius * Radius)
                {
                    FallInTrap(other.transform);
                    if (BattleFieldControl.bIsPvpMode)
                    {
                        CPlayerSystem sys = CGameRoot.GetGameSystem<CPlayerSystem>();
                        sys.SendDragMsg(ta.objID, collider.bounds.center, 1);
                    }
                }
            }
            else
            {
                if (ta.DragReasonSynced == 1)
                {
                    FallInTrap(other.transform);
                }
            }
        }
    }

    public void FallInTrap(Transform tank)
    {
        Vector3 pos = tank.position;
        pos.x = transform.position.x;
        pos.z = transform.position.z;
        tank.position = pos;
        tank.SendMessage("OnDropTrap", this, SendMessageOptions.DontRequireReceiver);
        //坦克跌落到扣除一定血量
        Health h = tank.gameObject.GetComponent<Health>();
        if (h != null)
        {
            if (h.HP > LoseHP)
            {
                h.Hurt((Harm)LoseHP, false);
            }
            //如果血量已经不足扣除血量，则等一段时间后再死亡
            else
            {
                StartCoroutine(DieLaterCo(h));
            }
        }
    }

    IEnumerator DieLaterCo(Health h)
    {
        yield return new WaitForSeconds(0.6f);
        if (h != null)
        {
            h.Hurt((Harm)LoseHP, false);
        }
    }
}
