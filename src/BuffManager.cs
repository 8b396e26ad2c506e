using UnityEngine;
using conf;
using COMMON;

/// <summary>
/// Battle-level buff service on the "GameLogic Object": drops buff pickups onto the field
/// (under BattleFieldControl.DROP_ROOT, named "Buff_id") and runs the freeze-all-enemies
/// effect. Found by others through LevelRoot.
/// </summary>
public class BuffManager : MonoBehaviour
{
    private const string BuffIconPath = "Effect/Buff/";
    private const float PickUpRadius = 0.8f;

    private FreezeEffect _freezeEffect;

    void Awake()
    {
        LevelRoot.AddSystem<BuffManager>(this);
    }

    /// <summary>
    /// Puts a pickup of buff buffId (level buffLevel) at pos. refreshInterval is handed to the
    /// pickup (seconds before the treasure spot is refilled after pick-up); a positive lifeTime
    /// removes an unpicked pickup after that many seconds; a nonzero objID (the server's object
    /// id in PvP) is appended to the name.
    /// </summary>
    public void DropBuff(int buffId, int buffLevel, Vector3 pos, float refreshInterval, int lifeTime, int objID)
    {
        ResBuff resBuff = ResCtrlSystem.instance.resBuff.GetRecord(buffId);
        if (resBuff == null)
        {
            Debug.LogWarning("DropBuff: no buff config, id = " + buffId);
            return;
        }

        GameObject goBuff = new GameObject(objID != 0 ? "Buff_" + buffId + "_" + objID : "Buff_" + buffId);
        goBuff.transform.parent = BattleFieldControl.DROP_ROOT;
        goBuff.transform.position = pos;

        SphereCollider trigger = goBuff.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        trigger.radius = PickUpRadius;

        PickUpBuff pickUp = goBuff.AddComponent<PickUpBuff>();
        pickUp.InitBuff(buffId, buffLevel);
        pickUp.refreshInterval = refreshInterval;

        string iconName = Common.ByteToString(resBuff.szIconName);
        if (!string.IsNullOrEmpty(iconName))
        {
            MapHelper.LoadResource(BuffIconPath + iconName, pos, goBuff.transform);
        }

        if (lifeTime > 0)
        {
            Destroy(goBuff, lifeTime);
        }

        if (CGameSafe.instance != null)
        {
            CGameSafe.instance.GetBuffStuff().DropBuffVerify(buffId);
        }
    }

    /// <summary>
    /// A dead enemy's drop: one level-1 pickup that stays until picked.
    /// </summary>
    public void DropBuffAfterTankDie(int buffId, Vector3 pos)
    {
        DropBuff(buffId, 1, pos, 0f, 0, 0);
    }

    /// <summary>
    /// Freezes all enemies for duration seconds; a freeze already running is extended instead.
    /// The effect lives on its own object, which it destroys when it ends.
    /// </summary>
    public void CreateFreezeEffect(float duration)
    {
        if (_freezeEffect != null)
        {
            _freezeEffect.Overlay(duration);
            return;
        }
        GameObject goFreeze = new GameObject("FreezeEffect");
        _freezeEffect = goFreeze.AddComponent<FreezeEffect>();
        _freezeEffect.effectDuration = duration;
    }
}
