/*
 * A grid-blocking door that opens and closes either on a fixed timer or in response to messages
 * from its locker objects. Start registers the door on every map grid covered by its child
 * "Collider", then either starts the timed open/close loop or wires itself as receiver of the
 * lockers' SignalSenders. The OnOpen, OnClose and OnOpenOnce handlers filter by who triggered
 * them, call Open or Close, and report the new state to the server in PvP. Open and Close share
 * one cooldown timestamp, swap the door in and out of the map grids and collider, and tell the
 * lockers to switch sprites; closing is refused while a tank stands on the door's grids.
 */
using System.Collections;
using UnityEngine;
using cs;
using COMMON;

public class AutoDoor : MonoBehaviour
{
    /// <summary>
    /// Shared by Open and Close and measured with realtimeSinceStartup, so it is unaffected by time
    /// scale.
    /// </summary>
    [Tooltip("操作此门的冷却时间")]
    public float cooldown = 1f;

    /// <summary>
    /// When true and openTimeSpan is above 0, Start runs AutoControlCo instead of wiring lockers,
    /// and Open never schedules DelayCloseCo.
    /// </summary>
    [Tooltip("是否是定时开关的门，勾选了此项则不需配置门锁对象")]
    public bool isAuto;
    [Tooltip("此门对应的门锁对象1")]
    public GameObject locker1;
    public GameObject locker2;
    /// <summary>
    /// For timed doors this is the interval between toggles; for locker doors it is the delay
    /// before DelayCloseCo closes the door, used only when above 0.1.
    /// </summary>
    [Tooltip("门开了之后多久自动关闭")]
    public float openTimeSpan;

    private MapData _map;
    private BattleFieldControl _bfc;
    private bool _opened;
    /// <summary>
    /// Time of the last successful Open or Close; 0 means none yet, so the first operation skips
    /// the cooldown check.
    /// </summary>
    private float _lastOpTime;
    /// <summary>
    /// Grids covered by the collider; their map slot holds this door while closed and null while
    /// open.
    /// </summary>
    private GRIDPOS[] _centerGrids;
    private GameObject _collider;

    /// <summary>
    /// Full-path hashes compared with the layer-0 state, so LockTriggered is only changed from the
    /// opposite resting state.
    /// </summary>
    private readonly int StateNameClosed = Animator.StringToHash("Base Layer.Close");
    private readonly int StateNameOpened = Animator.StringToHash("Base Layer.Open");

    private void Start()
    {
        _opened = false;
        _lastOpTime = 0;
        _map = MapData.Instance;
        _bfc = MapHelper.GetBFC();
        Transform colliderTrans = transform.FindChild("Collider");
        if (colliderTrans != null)
        {
            _collider = colliderTrans.gameObject;
            if (_map != null)
            {
                // The door starts closed, so its grids are claimed here; Open clears them and
                // Close claims them again.
                _centerGrids = _map.CalculateColliderGrids(_collider.collider);
                for (int i = 0; _centerGrids != null && i < _centerGrids.Length; i++)
                {
                    _map.SetGameObject2Grid(_centerGrids[i].Row, _centerGrids[i].Col, gameObject);
                }
            }
        }

        if (isAuto && openTimeSpan > 0)
        {
            StartCoroutine(AutoControlCo());
        }
        else
        {
            if (locker1 != null)
            {
                SignalSender[] signalSenders = locker1.GetComponents<SignalSender>();
                foreach (SignalSender ss in signalSenders)
                {
                    // Only the first receiver slot is filled, and only when it is empty, so a
                    // receiver already set on the locker is kept.
                    if (ss.receivers != null && ss.receivers.Length > 0 && ss.receivers[0].receiver == null)
                    {
                        ss.receivers[0].receiver = gameObject;
                    }
                }
            }
            if (locker2 != null)
            {
                SignalSender[] signalSenders = locker2.GetComponents<SignalSender>();
                foreach (SignalSender ss in signalSenders)
                {
                    if (ss.receivers != null && ss.receivers.Length > 0 && ss.receivers[0].receiver == null)
                    {
                        ss.receivers[0].receiver = gameObject;
                    }
                }
            }
        }
        
    }

    public void Open()
    {
        float time = Time.realtimeSinceStartup;
        // Example: cooldown 1 and last operation at 10.0 s; a call at 10.6 s is ignored, one at
        // 11.0 s goes ahead.
        if (_lastOpTime > 0 && (time - _lastOpTime) < cooldown)
        {
            return;
        }
        _lastOpTime = time;
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
            // If the animator is in any state other than Close, the bool is left unchanged and
            // only the logical state, grids and collider switch.
            if (info.nameHash == StateNameClosed)
            {
                anim.SetBool("LockTriggered", false);
            }
        }

        _opened = true;
        // Cancels a pending auto-close so reopening restarts the countdown; stopping by name only
        // affects coroutines started by name, which is why DelayCloseCo is started with a string.
        StopCoroutine("DelayCloseCo");

        if (!isAuto && openTimeSpan > 0.1f)
        {
            StartCoroutine("DelayCloseCo");
        }
        // Clearing the grids marks the doorway as free on the map while open.
        for (int i = 0; _map != null && _centerGrids != null && i < _centerGrids.Length; i++)
        {
            _map.SetGameObject2Grid(_centerGrids[i].Row, _centerGrids[i].Col, null);
        }

        if (_collider != null)
        {
            _collider.SetActive(false);
        }
        if (locker1 != null)
        {
            locker1.SendMessage("OnSwitchSprite");
        }
        if (locker2 != null)
        {
            locker2.SendMessage("OnSwitchSprite");
        }
    }

    public bool Close()
    {
        float time = Time.realtimeSinceStartup;
        // A refused close, for cooldown or a stuck tank, leaves _lastOpTime untouched and returns
        // false so callers skip the server sync and can retry later.
        if (_lastOpTime > 0 && (time - _lastOpTime) < cooldown)
        {
            return false;
        }
        if (CheckDoorStuck())
        {
            return false;
        }

        _lastOpTime = time;
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
            if (info.nameHash == StateNameOpened)
            {
                anim.SetBool("LockTriggered", true);
            }
        }

        _opened = false;
        StopCoroutine("DelayCloseCo");
        for (int i = 0; _map != null && _centerGrids != null && i < _centerGrids.Length; i++)
        {
            _map.SetGameObject2Grid(_centerGrids[i].Row, _centerGrids[i].Col, gameObject);
        }
        if (_collider != null)
        {
            _collider.SetActive(true);
        }
        if (locker1 != null)
        {
            locker1.SendMessage("OnSwitchSprite");
        }
        if (locker2 != null)
        {
            locker2.SendMessage("OnSwitchSprite");
        }
        return true;
    }

    /// <summary>
    /// Toggles the door; the sync is sent after every open but only after a close that actually
    /// happened.
    /// </summary>
    private void OnOpenOnce(GameObject trigger)
    {
        if (TriggeredByPlayer(trigger))
        {
            if (_opened)
            {
                if (Close())
                {
                    SyncStatus2Server();
                }
            }
            else
            {
                Open();
                SyncStatus2Server();
            }
        }
    }

    /// <summary>
    /// Ignored when already open, so a repeated open signal is not resent to the server.
    /// </summary>
    private void OnOpen(GameObject trigger)
    {
        if (_opened)
        {
            return;
        }
        if (TriggeredByPlayer(trigger))
        {
            Open();
            SyncStatus2Server();
        }
    }

    private void OnClose(GameObject trigger)
    {
        if (!_opened)
        {
            return;
        }
        if (TriggeredByPlayer(trigger))
        {
            if (Close())
            {
                SyncStatus2Server();
            }
        }
    }

    /// <summary>
    /// Closes the open door once neither locker's TriggerOnPresence reports any object; the trigger
    /// argument is not used, no player filter applies and nothing is synced.
    /// </summary>
    private void OnAutoCloseGuide(GameObject trigger)
    {
        if (locker1 != null || locker2 != null)
        {
            TriggerOnPresence top = null;
            bool somebody = false;
            if (locker1 != null)
            {
                top = locker1.GetComponent<TriggerOnPresence>();
                if (top != null && top.objects != null && top.objects.Count > 0)
                {
                    somebody = true;
                }
            }
            // locker2 is only inspected when locker1 reported nobody.
            if (!somebody && locker2 != null)
            {
                top = locker2.GetComponent<TriggerOnPresence>();
                if (top != null && top.objects != null && top.objects.Count > 0)
                {
                    somebody = true;
                }
            }

            if (!somebody && _opened)
            {
                Close();
            }
        }
    }
    private IEnumerator DelayCloseCo()
    {
        // Counts down with scaled deltaTime; after it reaches zero it checks every frame until no
        // tank occupies the door, then calls Close and ends.
        float countdown = openTimeSpan;
        while (true)
        {
            countdown -= Time.deltaTime;
            if (countdown <= 0)
            {
                if (!CheckDoorStuck())
                {
                    Close();
                    yield break;
                }
            }
            yield return null;
        }
    }

    // 自动定时开关门
    private IEnumerator AutoControlCo()
    {
        // The first toggle is an Open because _opened starts false; while a close is blocked the
        // timer stays at the threshold, so closing is retried each frame. Example: openTimeSpan 3
        // opens after about 3 s and closes about 3 s later.
        float timer = 0;                // timer unit: second
        while (true)
        {
            if (timer >= openTimeSpan)
            {
                if (_opened)
                {
                    if (!CheckDoorStuck())
                    {
                        Close();
                        timer = 0;
                    }
                }
                else
                {
                    Open();
                    timer = 0;
                }
            }
            else
            {
                timer += Time.deltaTime;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Converts each door grid to a world position and asks the battlefield control whether a tank
    /// occupies it, stopping at the first hit; without the control or map data it reports not
    /// stuck.
    /// </summary>
    private bool CheckDoorStuck()
    {
        bool stuck = false;
        if (_bfc != null && _map != null)
        {
            GRIDPOS mapSize = _map.MapDimension;
            for (int i = 0; _centerGrids != null && i < _centerGrids.Length; i++)
            {
                Vector3 doorPos = MapHelper.Grid2World(_centerGrids[i].Row, _centerGrids[i].Col, mapSize.Row, mapSize.Col);
                stuck = _bfc.IsTankOccupied(doorPos, 0);
                if (stuck)
                {
                    break;
                }
            }
        }
        return stuck;
    }

    /// <summary>
    /// Outside PvP any trigger counts; in PvP only an ammo shot by the local tank, the local tank
    /// itself or a box pushed by it counts, and any other tag is rejected.
    /// </summary>
    private bool TriggeredByPlayer(GameObject go)
    {
        const bool triggerByLocalPlayer = true;
        bool byLocalPlayer = false;
        if (go.tag == "Ammo")
        {
            Hit hit = go.GetComponent<Hit>();
            if (hit != null)
            {
                byLocalPlayer = hit.isLocalTankShoot;
            }
        }
        else if (go.tag == "Player")
        {
            TankAction ta = go.GetComponent<TankAction>();
            if (ta != null)
            {
                byLocalPlayer = ta.isLocalTank;
            }
        }
        else if (go.tag == "Box")
        {
            Pushable pushable = go.GetComponent<Pushable>();
            if (pushable != null && pushable.PushedByTank != null)
            {
                byLocalPlayer = pushable.PushedByTank.isLocalTank;
            }
        }
        return !BattleFieldControl.bIsPvpMode || (byLocalPlayer == triggerByLocalPlayer);
    }

    /// <summary>
    /// Only in PvP: sends the door's position and 1 for open or 0 for closed.
    /// </summary>
    private void SyncStatus2Server()
    {
        if (!BattleFieldControl.bIsPvpMode)
        {
            return;
        }
        CPlayerSystem playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
        if (playerSystem != null)
        {
            playerSystem.SendObjectSwitchMsg(GAMEOBJ_TYPE.OBJTYPE_DOOR, transform.position, (byte)(_opened ? 1 : 0));
        }
    }
}
