/*
 * Base player buff handle: InitBuffer stores the buff id and level in public fields, and
 * PickUpBuff is an empty virtual hook.
 */
using UnityEngine;

namespace Scripts.Buff
{
    class PlayerbufferHandle : MonoBehaviour, IBufferHandle
    {
        public int id;
        public int level;


        public virtual void InitBuffer(int buffid, int bufflevel)
        {
            id = buffid;
            level = bufflevel;
        }


        public virtual void PickUpBuff()
        {
        }
    }
}
