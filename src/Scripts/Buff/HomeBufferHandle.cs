/*
 * Buff handles for the player's home base, attached as components and driven through
 * IBufferHandle. InitBuffer stores the id and level, caches the map's home and loads the effect
 * template; PickUpBuff then applies the buff, so InitBuffer must run first. The base class builds
 * an effect object named after the buff, holding one or two timed effect items from the buff
 * record. The invincible variant blocks enemy damage to the home until the handle is destroyed,
 * and a static slot keeps only the newest handle. The add-HP variant heals the home by 30% of its
 * maximum life, capped at the maximum.
 */
using UnityEngine;
using COMMON;
using conf;

namespace Scripts.Buff
{
    class HomeBufferHandle : MonoBehaviour, IBufferHandle
    {
        public int id;
        public int level;
        public HomeBase home;

        protected GameObject prefabBuffEffectPlayer;
        protected GameObject effectObj;

        public virtual void InitBuffer(int buffid, int bufflevel)
        {
            id = buffid;
            level = bufflevel;

            MapData md = COMMON.MapHelper.GetMapData();

            home = md.Home;
            // Without this template, CreateBuffEffects returns null and no effect is shown.
            this.prefabBuffEffectPlayer = Resources.Load("Effect/Buff/BuffEffectTemplate") as GameObject;
        }

        public virtual void PickUpBuff()
        {
        }


        protected GameObject CreateBuffEffects(int id, ResBuff resBuff)
        {
            if (prefabBuffEffectPlayer == null || resBuff == null)
            {
                return null;
            }

            int buffType = (int)resBuff.astBuffFunc[0].bFuncType;

            GameObject go = null;
            string goName = "Buff_" + id;
            // If a Buff_<id> child is found, it is reused and its sequencer reset rather than
            // creating a second effect.
            Transform oldBuff = this.transform.FindChild(goName);
            if (oldBuff == null)
            {
                go = Instantiate(prefabBuffEffectPlayer) as GameObject;
                if (go != null)
                {
                    // effectObj records only newly created effects, which the invincible handle
                    // destroys in OnDestroy; a reused effect is never recorded.
                    effectObj = go;
                    go.name = goName;
        
                    Transform buffObj = transform.FindChild("HomeBuff");
                    if (buffObj == null)
                    {
                        Log.Warn("cann't find the homebuff obj in" + gameObject.ToString());
                    }
                    go.transform.parent = buffObj;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localEulerAngles = Vector3.zero;

                    EffectSequencer es = go.GetComponent<EffectSequencer>();
                    if (es == null)
                    {
                        es = go.AddComponent<EffectSequencer>();
                    }

                    EffectSequencer.EffectItem item = null;
                    string prefix = "Effect/Buff/";
                    // Effect counts other than 1 or 2 leave the sequencer's items as the template
                    // had them.
                    if (resBuff.bEffectNum == 1)
                    {
                        item = new EffectSequencer.EffectItem();
                        item.PrefabEffect = prefix + Common.ByteToString(resBuff.szEffectName);
                        // Record times are in milliseconds, so an iPlayTime of 3000 gives a 3 s
                        // item.
                        item.Duration = resBuff.iPlayTime / 1000f;
                        es.Items = new EffectSequencer.EffectItem[] { item };
                        es.DestroyMessageParam = this;
                    }
                    else if (resBuff.bEffectNum == 2)
                    {
                        es.Items = new EffectSequencer.EffectItem[2];
                        es.DestroyMessageParam = this;

                        item = new EffectSequencer.EffectItem();
                        item.PrefabEffect = prefix + Common.ByteToString(resBuff.szBeginEffectName);
                        // Two-effect buffs split the play time at iSwitchTime. Example: iPlayTime
                        // 5000 and iSwitchTime 1000 give a 1 s begin effect and a 4 s end effect.
                        item.Duration = resBuff.iSwitchTime / 1000f;
                        es.Items[0] = item;

                        item = new EffectSequencer.EffectItem();
                        item.PrefabEffect = prefix + Common.ByteToString(resBuff.szEndEffectName);
                        item.Duration = (resBuff.iPlayTime - resBuff.iSwitchTime) / 1000f;
                        es.Items[1] = item;
                    }                    
                }
            }
            else
            {
                go = oldBuff.gameObject;
                EffectSequencer es = go.GetComponent<EffectSequencer>();
                es.Reset();
            }
            return go;
        }

    }

    class HomeBufferHandleInvincible : HomeBufferHandle
    {
        private GameObject bakcupEffectObject;

        /// <summary>
        /// The slot is static, so only one invincible handle is tracked across all homes, and each
        /// new pickup destroys the previous handle.
        /// </summary>
        static private HomeBufferHandleInvincible oldBuffer = null;
        
        public bool removed
        {
            get;set;
        }

        public override void InitBuffer(int buffid, int bufflevel)
        {
            base.InitBuffer(buffid, bufflevel);
            removed = false;
        }


        public override void PickUpBuff()
        {
            base.PickUpBuff();
            
            

            if (oldBuffer != null)
            {
                // removed is set before Destroy so that the old handle's later OnDestroy does not
                // turn CanEnemyDestroy back on over the new buff.
                oldBuffer.removed = true;
                Destroy(oldBuffer);
            }
            // The slot is taken before the record lookups, so even a handle whose record is
            // missing replaces the old one.
            oldBuffer = this;

            

            var resBuffs = CGameRoot.GetGameSystem<ResCtrlSystem>().resBuff;
            if (resBuffs == null)
            {
                Log.Warn("resBuffs is null");
                return;
            }

            conf.ResBuff resBuff = resBuffs.GetRecord(id);
            if (resBuff == null)
            {
                Log.Warn("can't find the buff in buftable, buffid=" + id);
                return;
            }

            CreateBuffEffects(id, resBuff);

            if (home == null)
            {
                return;
            }
            
            if (home._hp == null)
            {
                return;
            }
            home._hp.CanEnemyDestroy = false;
            
        }   

        /// <summary>
        /// The effect sequencer's message carries a handle; calls naming a different handle are
        /// ignored.
        /// </summary>
        void OnEffectsFinished(HomeBufferHandleInvincible buffhandle)
        {
            if (buffhandle != this)
                return;

            // Clearing effectObj first makes OnDestroy leave the finished effect object alone.
            effectObj = null;
            //这里只剩下tag了
            Destroy(this);
        }
        void OnDestroy()
        {
            // The static slot is cleared only if it still points here, so a newer handle stays
            // tracked.
            if (oldBuffer == this)
            {
                oldBuffer = null;
            }

            // Protection is lifted when this handle goes away, unless a newer invincible handle
            // replaced it.
            if (!removed && home != null && home._hp != null)
            {
                home._hp.CanEnemyDestroy = true;
            }

            if (effectObj != null)
            {
                Destroy(effectObj);
                effectObj = null;
            }
        }

    }

    class HomeBufferHanleAddHP : HomeBufferHandle
    {
        public override void PickUpBuff()
        {
            base.PickUpBuff();

            var resBuffs = CGameRoot.GetGameSystem<ResCtrlSystem>().resBuff;
            if (resBuffs == null)
            {
                Log.Warn("resBuffs is null");
                return;
            }

            conf.ResBuff resBuff = resBuffs.GetRecord(id);
            if (resBuff == null)
            {
                Log.Warn("can't find the buff in buftable, buffid=" + id);
                return;
            }

            CreateBuffEffects(id, resBuff);

            

            if (home == null)
            {
                return;
            }
            if (home._hp == null)
            {
                return;
            }
            // Example: with Life 100, a CurLife of 80 gives min(80 + 30, 100) = 100 and a CurLife
            // of 50 gives 80; FloorToInt rounds the 30% share down.
            home._hp.CurLife = Mathf.Min(home._hp.CurLife + Mathf.FloorToInt(home._hp.Life * 0.3f), home._hp.Life);

        }
    }

}
