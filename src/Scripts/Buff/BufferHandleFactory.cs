/*
 * Creates the handler component for buff types that act on the base or on the player's vice
 * weapon. It returns null for any other type or when the target object is missing. Home buffs
 * attach to the MapData home object; the vice-weapon buff replaces every existing vice-weapon
 * handler on the object named "Player".
 */
using System;
using UnityEngine;
using COMMON;

namespace Scripts.Buff
{
    class BufferHandleFactory
    {
        public BufferHandleFactory()
        {

        }
        /// <summary>
        /// go is only checked for null; the verification call runs for every non-null go before the
        /// type is checked, even when no handler is returned.
        /// </summary>
        public static IBufferHandle CreateBufferHandle(GameObject go, int buffid, int bufflevel, int buffType)
        {
            if (go == null)
                return null;
            //基地Buff判断
            MapData mp = MapHelper.GetMapData();
            HomeBase home = null;
            if (mp != null)
            {
                home = mp.Home;
            }
            GameObject goHome = null;
            if (home != null)
            {
                goHome = home.gameObject;
            }
			
			CGameSafe.instance.GetBuffStuff().ActiveBuffVerify((conf.BuffType)buffType);
			
            if (buffType == (int)conf.BuffType.BUFF_TYPE_REINFORCE /*Invincible*/)
            {
                if (goHome == null)
                    return null;

                HomeBufferHandleInvincible invincible = goHome.AddComponent<HomeBufferHandleInvincible>();
                if (invincible == null)
                {
                    return null;
                }
                invincible.InitBuffer(buffid, bufflevel);
                return invincible;
            }
            else if (buffType == (int)conf.BuffType.BUFF_TYPE_HOME_ADDHP)
            {
                if (goHome == null)
                    return null;
                HomeBufferHanleAddHP HomeAddHPHandle = goHome.AddComponent<HomeBufferHanleAddHP>();
                if (HomeAddHPHandle == null)
                {
                    return null;
                }
                HomeAddHPHandle.InitBuffer(buffid, bufflevel);
                return HomeAddHPHandle;
            }
            //副武器判断
            GameObject goMain = GameObject.Find("Player");
            if (goMain == null)
                return null;
            if (buffType == (int)conf.BuffType.BUFF_TYPE_ADD_VICEWEAPON)
            {
                PlayerBufferHandleViceWeapon[] buffers = goMain.GetComponents<PlayerBufferHandleViceWeapon>();
                foreach (PlayerBufferHandleViceWeapon buf in buffers)
                {
                    if (buf != null)
                    {
                        // Destroy is deferred to the end of the frame, so the old handlers still
                        // exist beside the new one until then.
                        UnityEngine.Object.Destroy(buf);
                    }
                }
                PlayerBufferHandleViceWeapon viceWeapon = goMain.AddComponent<PlayerBufferHandleViceWeapon>();
                if (viceWeapon == null)
                {
                    return null;
                }
                viceWeapon.InitBuffer(buffid, bufflevel);
                return viceWeapon;
            }
            return null;
        }
    }
}
