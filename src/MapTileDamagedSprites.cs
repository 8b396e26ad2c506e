/*
 * Swaps a map tile's sprite and attached effect as its health fraction crosses configured
 * thresholds, and spawns a prefab when health reaches zero. MapTileHealth.Hurt calls
 * OnUpdateDamage with the health fractions before and after each hit.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapTileDamagedSprites : MonoBehaviour
{
    [System.Serializable]
    public class DamageSpriteInfo
    {
        public float Percent;                         // 改成百分比触发
        public Sprite DamageSprite;          // 受损表现图片
        public GameObject DamageEffect;		// 受损附带的特效
    }

    public List<DamageSpriteInfo> DamageSpriteList = new List<DamageSpriteInfo>();

    public GameObject DestoryPerfab;  // 销毁时预设体，放置地方和障碍物
    private GameObject DamageEffectObj;	// 受损附带的特效 --- 如果CreateDamageEffect创建了特效,并保存其引用

    private void Awake()
    {

    }

    public void OnUpdateDamage(float fOldLifePer, float fCurLifePer)
    {
        for (int idx = 0; idx < DamageSpriteList.Count; ++idx )
        {
            DamageSpriteInfo currDmgInfo = DamageSpriteList[idx];

            // A threshold fires only on the hit that crosses it. With thresholds 0.66 and 0.33, a
            // hit from 0.8 to 0.2 fires both in list order, so the later entry's sprite and effect
            // remain.
            if (fOldLifePer > currDmgInfo.Percent && fCurLifePer <= currDmgInfo.Percent)
            {
                AudioManager.instance.PlayEffectSoundByType(ClipType.HALFBREAKWALLHIT, false, 0);

               SpriteRenderer mapTileSprite = GetComponentInChildren<SpriteRenderer>();
                if (mapTileSprite != null && currDmgInfo.DamageSprite != null )
                {
                    mapTileSprite.sprite = currDmgInfo.DamageSprite;        //替换贴图
                }

                // Only one damage effect is kept; the previous one is destroyed before a new one
                // is created.
                if (DamageEffectObj != null)					// 受损附带的特效如果已经存在,移除出去
                {
                    Destroy(DamageEffectObj);
                }

                if (currDmgInfo.DamageEffect != null)
                {
                    DamageEffectObj = Object.Instantiate(currDmgInfo.DamageEffect) as GameObject;			// 创建新的受击附加特效
                    Transform damageEffectTran = DamageEffectObj.transform;				// 用它们的本地坐标做父子关系的维系
                    damageEffectTran.parent = mapTileSprite.transform;
                    damageEffectTran.localPosition = Vector3.zero;
                    damageEffectTran.rotation = Quaternion.identity;		// 特效设置为单位角度
                    damageEffectTran.localScale = Vector3.one;			// 特效设置为单位大小
                }

                
            }    
        }
        
        //创建掉落物
        if (fCurLifePer <= 0 && DestoryPerfab != null)
        {
            GameObject DropItem = Instantiate(DestoryPerfab, gameObject.transform.position, Quaternion.identity) as GameObject;
            // The drop is parented to the tile's parent rather than to the tile, so it survives
            // when the tile object is destroyed.
            DropItem.transform.parent = transform.parent;
        }

    }
}
