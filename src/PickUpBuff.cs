/*
 * Handles a buff pickup touched by a player, or by an enemy in two-player mode. The buff record's
 * first function type picks the route. Reinforce, home-HP and sub-weapon buffs picked up by a
 * player go through a handle from BufferHandleFactory; every other case goes to the toucher's
 * BuffOnTank with the tag-specific linked buff id. Player pickups are also reported to
 * PickBuffVerify. The pickup is then destroyed, or, on the BuffOnTank route with a positive
 * refreshInterval, hidden and dropped again at the same spot once no tank occupies it.
 */
using COMMON;
using System.Collections;
using UnityEngine;
using conf;
using Scripts.Buff;

[RequireComponent(typeof(SphereCollider))]
public class PickUpBuff : MonoBehaviour
{
    public float refreshInterval;

    private int _bBuffId;

    private int _bBuffLevel;

    /// <summary>
    /// Sets the buff id and level read by the next trigger; if this is never called, both stay 0.
    /// </summary>
    public void InitBuff(int id, int bLevel)
    {
        this._bBuffId = id;
        this._bBuffLevel = bLevel;
    }

    private void OnTriggerEnter(Collider other)
    {
        // && binds tighter than ||, so players always qualify while enemies qualify only in
        // two-player mode.
        if (other.gameObject.tag == "Player" || PointsSystem.instance.PlayMode == (int)GAME_MODE.TWO_PLAYERS && other.gameObject.tag == "Enemy")
        {
            AudioManager.instance.PlayEffectSoundByType(ClipType.EATBUFF, false);
            var buffTable = ResCtrlSystem.instance.resBuff;
            ResBuff resBuff = buffTable.GetRecord(_bBuffId);
            // An unknown buff id returns before Destroy, so the pickup stays in place even though
            // the sound has already played.
            if (resBuff == null)
            {
                return;
            }
            // Only the first function entry decides the route, whereas GetLinkedBuffByTag scans
            // every entry.
            BuffType buffType = (BuffType)resBuff.astBuffFunc[0].bFuncType;


            bool refreshLater = false;
            //这里处理的buff可以直接通过Player传递（碰撞到player后就生效的）
            if ((buffType == BuffType.BUFF_TYPE_REINFORCE
                || buffType == BuffType.BUFF_TYPE_HOME_ADDHP
                || buffType == BuffType.BUFF_TYPE_ADD_VICEWEAPON) && other.gameObject.tag == "Player")
            {
                IBufferHandle bufferHandle = BufferHandleFactory.CreateBufferHandle(other.gameObject, _bBuffId, _bBuffLevel, (int)buffType);
                if (bufferHandle != null)
                {
                    bufferHandle.PickUpBuff();
                }
            }
            else
            {
                //挂载buff脚本到tank身上

                //1. 检测当前tank身上是否挂载了Buff脚本
                //2. 如果没有，则挂载一个
                //3. 添加BUFF中的一个buff
                BuffOnTank bot = other.gameObject.GetComponent<BuffOnTank>();
                if (bot == null)
                {
                    bot = other.gameObject.AddComponent<BuffOnTank>();
                }
                if (bot)
                {
                    // Example: if the record holds a player-reference entry with value 12, a
                    // player receives buff 12; if no entry matches, the original id is used.
                    int linkBuffId = GetLinkedBuffByTag(_bBuffId, other.gameObject.tag);
                    bot.PickUpBuff(linkBuffId, _bBuffLevel);
                }

                // The refresh coroutine runs on this object, so it is hidden here and destroyed
                // once the treasure has been re-dropped.
                if (refreshInterval > 0)
                {
                    StartCoroutine(RefreshTreasureCo(refreshInterval, transform.position));
                    refreshLater = true;
                    // Disabling the colliders stops a second trigger while the object waits to
                    // refresh.
                    foreach (var c in GetComponentsInChildren<Collider>()) c.enabled = false;
                    foreach (var r in GetComponentsInChildren<Renderer>()) r.enabled = false;
                }
            }
            if (other.CompareTag("Player"))
            {
                CGameSafe.instance.GetBuffStuff().PickBuffVerify(_bBuffId);
            }
            // Handle-route pickups, and pickups without a refresh interval, are destroyed at once.
            if (!refreshLater)
            {
                Destroy(this.gameObject);
            }
        }
    }

    private IEnumerator RefreshTreasureCo(float interval, Vector3 pos)
    {
        // WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the refresh.
        yield return new WaitForSeconds(interval);
        var bfc = COMMON.MapHelper.GetBFC();
        var md = COMMON.MapHelper.GetMapData();
        while (true)
        {
            // This polls once per frame, so a tank sitting on the spot delays the re-drop for as
            // long as IsTankOccupied reports it.
            if (!bfc.IsTankOccupied(pos, 1f))
            {
                md.DropTreasure(pos);
                Destroy(this.gameObject);
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// 获取链接buff id
    /// </summary>
    /// <param name="buffId"></param>
    /// <returns></returns>
    private int GetLinkedBuffByTag(int buffId, string tag)
    {
        var buffTable = CGameRoot.GetGameSystem<ResCtrlSystem>().resBuff;
        var resBuff = buffTable.GetRecord(buffId);
        if (resBuff == null)
            return -1;
        // The first entry that matches the toucher's tag and has a nonzero value wins. Zero values
        // are skipped, other tags keep the original id, and -1 is returned only for a missing
        // record.
        for (int i = 0; i < resBuff.astBuffFunc.Length; i++)
        {
            if (tag == "Player"  && resBuff.astBuffFunc[i].bFuncType == confMacros.BUFF_TYPE_PLAYER_REF)//player tag
            {
                if (!CheckBuff(resBuff.astBuffFunc[i].iFuncValue))
                    continue;
                buffId = resBuff.astBuffFunc[i].iFuncValue;
                break;
            }
            else if (tag == "Enemy" && resBuff.astBuffFunc[i].bFuncType == confMacros.BUFF_TYPE_ENEMY_REF) //enemy tags
            {
                if (!CheckBuff(resBuff.astBuffFunc[i].iFuncValue))
                    continue;
                buffId = resBuff.astBuffFunc[i].iFuncValue;
                break;
            }
        }
        return buffId;
    }

    private bool CheckBuff(int buff)
    {
        return buff != 0;
    }
}
