/*
 * A player buff that mounts a sub-weapon on the tank for a fixed time. InitBuffer picks a
 * sub-weapon prefab by buff id. Start instantiates it under the tank, enables its weapon units,
 * aims its linear shots along the tank's facing and starts each shot controller. Update counts
 * down 10 seconds of scaled time and then destroys this component, and OnDestroy removes the
 * mounted weapon with it.
 */
using COMMON;
using conf;
using UnityEngine;

namespace Scripts.Buff
{
    internal class PlayerBufferHandleViceWeapon : PlayerbufferHandle
    {
        private GameObject prefViceWeapon;
        private GameObject viceWeapon;
        private float remainTime = 10;
        public override void InitBuffer(int buffid, int bufflevel)
        {
            base.InitBuffer(buffid, bufflevel);

            // Only these three buff ids load a prefab; any other id leaves prefViceWeapon null, so
            // Start logs a warning and nothing fires.
            if (buffid == 71)
            {
                prefViceWeapon = Resources.Load("Prefabs/ViceWeapon/ViceWeapon_00", typeof(GameObject)) as GameObject;
                
            }
            if (buffid == 72)
            {
                prefViceWeapon = Resources.Load("Prefabs/ViceWeapon/ViceWeapon_01", typeof(GameObject)) as GameObject;

            }
            if (buffid == 104)
            {
                prefViceWeapon = Resources.Load("Prefabs/ViceWeapon/ViceWeapon_02", typeof(GameObject)) as GameObject;

            }

        }

        private void InitWeapon()
        {

            // includeInactive is true, so units on inactive children are found and enabled as
            // well.
            Component[] comArray = viceWeapon.GetComponentsInChildren(typeof(BaseWeaponUnit), true);
            foreach (Component c in comArray)
            {
                BaseWeaponUnit bw = c as BaseWeaponUnit;
                if (bw)
                {
                    bw.enabled = true;
                }
            }

        }
        /// <summary>
        /// InitBuffer has to run before this Start, because the prefab it loads is read here.
        /// </summary>
        private void Start()
        {
            if (prefViceWeapon != null)
            {
                GameObject go = Instantiate(prefViceWeapon) as GameObject;
                if (go != null)
                {
                    viceWeapon = go;
                    go.transform.parent = transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    InitWeapon();


                    var tm = GetComponent<TankMotor>();
                    if (tm)
                    {
                        // TankMotor is optional; without it, the shots keep the prefab's own
                        // angles.
                        TurnAround(tm.faceDirection);
                    }
                }
            }
            if (viceWeapon == null)
            {
                Log.Warn("viceWeapon is null, id=" + id);
                return;
            }

            //play
            UbhShotCtrl[] usArray = viceWeapon.GetComponentsInChildren<UbhShotCtrl>();
            foreach (UbhShotCtrl us in usArray)
            {
                us.StartShotRoutine();
            }

        }
        private void Update()
        {

            // The countdown uses scaled time, so it pauses while Time.timeScale is 0.
            remainTime -= Time.deltaTime;
            if (remainTime <= 0)
            {
                Destroy(this);
                return;
            }

        }


        private void TurnAround(Vector3 dir)
        {
            UbhBaseShot[] usa = viceWeapon.GetComponentsInChildren<UbhBaseShot>();
            foreach (UbhBaseShot bs in usa)
            {
                UbhLinearShot ls = bs as UbhLinearShot;
                if (ls != null)
                {
                    // Facing maps to angles as forward 270, back 90, left 180 and right 0; any
                    // other direction leaves _Angle unchanged.
                    if (dir == Vector3.forward)
                    {
                        ls._Angle = 270.0f;
                    }
                    if (dir == Vector3.back)
                    {
                        ls._Angle = 90f;
                    }
                    if (dir == Vector3.left)
                    {
                        ls._Angle = 180f;
                    }
                    if (dir == Vector3.right)
                    {
                        ls._Angle = 0f;
                    }
                }

            }

            // DontRequireReceiver lets children without a TurnAround method ignore the message.
            viceWeapon.transform.BroadcastMessage("TurnAround", dir, SendMessageOptions.DontRequireReceiver);

        }
        private void OnDestroy()
        {
            //destroy
            if (viceWeapon != null)
            {
                // Destroying only this component would otherwise leave the weapon object parented
                // to the tank.
                Destroy(viceWeapon);
                viceWeapon = null;
            }
        }


    }

}
