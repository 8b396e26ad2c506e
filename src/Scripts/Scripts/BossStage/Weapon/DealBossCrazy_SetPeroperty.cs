/*
 * When OnBossCrazy is called on this object, it swaps the data of the object's WeaponUnit for the
 * data set on this component.
 */
using UnityEngine;
namespace Scripts.Scripts.BossStage.Weapon {
    class DealBossCrazy_SetPeroperty : MonoBehaviour {
        public WeaponData data;

        void OnBossCrazy()
        {
            var w = GetComponent(typeof(WeaponUnit)) as WeaponUnit;
            if (w)
            {
                w.weaponData = data;
            }
        }
    }
}
