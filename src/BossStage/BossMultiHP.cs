/*
 * Draws a boss health bar split into one segment per entry of nameUISpriteHP, using two sprites
 * that take turns as the front bar. CheckHpChange polls the boss's own TankBase components every
 * 0.3 s; when their HP has dropped below the shown value, it runs hurt, which converts the loss
 * into a number of segments. decreaseHP then shrinks the front sprite's drawRegion in 0.02 steps
 * through dealHPAni and swaps the sprites whenever one empties. IsHpChanging makes a second
 * decrease wait until the first finishes.
 */
using UnityEngine;
using System.Collections;

namespace BossStage
{
    public class BossMultiHP : MonoBehaviour {

        [Tooltip("当前血条")]
        public UISprite curSprite;
        [Tooltip("背后的血条")]
        public UISprite swapSprite;
        [Tooltip("血条个数和颜色")]
        public string[] nameUISpriteHP;
        [Tooltip("当前血量/总血量的文字描述")]
        public UILabel labelHP;   // xxx/1xxx 类型的文字显示
        [Tooltip("血条个数文字描述")]
        public UILabel labelCount;  // xx 当前血条的数量显示
        [Tooltip("boss 对象")]
        public GameObject boss;   // 监测boss的血量

        private bool IsHpChanging { get; set; } // 是否血条变化中
        private int hpTotal;   // boss的总血量
        private int curHP;     // 当前血量
        /// <summary>
        /// Index of the front segment in nameUISpriteHP; it rises as segments empty, and the count
        /// label shows how many entries are left.
        /// </summary>
        private int curHPBar;  // 当前血条数量，从0开始

        private IEnumerator CheckHpChange(float interval)
        {
            while (true)
            { 
                if(boss == null)
                {
                    yield return new WaitForSeconds(interval);
                    continue;
                }    
                int tempHP = 0;
                // GetComponents reads only the boss object itself, not its children.
                TankBase[] tankBases = boss.GetComponents<TankBase>();
                foreach(var tankBase in tankBases)
                {
                    tempHP += tankBase.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP];
                }

                // Only drops are animated; a rise in HP is never shown.
                if(tempHP < curHP)
                {
                    yield return StartCoroutine(hurt(curHP - tempHP));
                }
                yield return new WaitForSeconds(interval);
            }
        }
        // Use this for initialization
        void Start()
        {
            // Start refills every TankBase to iMaxLife and needs at least two sprite names,
            // because the back bar uses entry curHPBar + 1.
            labelCount.text = "x" + nameUISpriteHP.Length.ToString();
            TankBase[] tankBases = boss.GetComponents<TankBase>();
            foreach (var tankBase in tankBases)
            {
                tankBase.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP] = tankBase.iMaxLife;
                hpTotal += tankBase.iMaxLife;
            }
            curHP = hpTotal;
            labelHP.text = curHP.ToString() + "/" + hpTotal.ToString();

            curSprite.spriteName = nameUISpriteHP[curHPBar];
            swapSprite.spriteName = nameUISpriteHP[curHPBar + 1];
            // 当前血条在前面
            curSprite.depth = 3;
            swapSprite.depth = 2;

            // 血量监视
            StopAllCoroutines();
            StartCoroutine(CheckHpChange(0.3f));
        }

        void OnEnable()
        {
            // OnEnable runs before Start, and both stop all coroutines before starting polling, so
            // a single CheckHpChange is left running.
            StopAllCoroutines();
            IsHpChanging = false;
            StartCoroutine(CheckHpChange(0.3f));
        }

        private IEnumerator hurt(float hurtNum)
        {
            if (curHP <= 0)
            {
                yield break;
            }
            // With 5 segments and hpTotal 10000, a loss of 3000 is 1.5 segments of bar width.
            float hurtPercent = hurtNum * nameUISpriteHP.Length / hpTotal;
            yield return StartCoroutine(decreaseHP(hurtPercent, hurtNum));
        }

        private IEnumerator decreaseHP(float delta, float hurtNum)
        {
            while(IsHpChanging)
            {
                yield return new WaitForSeconds(0.1f);
            }
            IsHpChanging = true;
            int backupHP = curHP;
            while (delta > 0.001)
            {
                // drawRegion.z is the front sprite's remaining width as a fraction of one segment.
                float curhp = curSprite.drawRegion.z;
                if (curhp > delta)
                {
                    yield return StartCoroutine(dealHPAni(curSprite, delta));
                    delta = 0;
                }
                else
                {
                    delta -= curhp;
                    yield return StartCoroutine(dealHPAni(curSprite, curhp));
                    // After a segment empties, the emptied sprite is reset to full width and sent
                    // behind, while the back sprite comes forward with the next name.
                    curHPBar++;
                    if (curHPBar < nameUISpriteHP.Length)
                    {
                        // 当前血条初始化
                        curSprite.drawRegion = new Vector4(0, 0, 1, 1);
                        int temp = curSprite.depth;
                        curSprite.depth = swapSprite.depth;
                        swapSprite.depth = temp;
                        UISprite tempSprite = curSprite;
                        curSprite = swapSprite;
                        swapSprite = tempSprite;

                        //当前使用的血条图片
                        curSprite.spriteName = nameUISpriteHP[curHPBar];
                        if (curHPBar < nameUISpriteHP.Length - 1)
                        {
                            // 后面的积血条
                            swapSprite.spriteName = nameUISpriteHP[curHPBar + 1];
                        }
                        else
                        {
                            // On the last segment nothing lies behind, so the back sprite gets a
                            // zero draw region.
                            swapSprite.drawRegion = Vector4.zero;
                        }

                        labelCount.text = "x" + (nameUISpriteHP.Length - curHPBar).ToString();
                    }
                    else
                    {
                        // Once every segment is spent, any remaining delta is dropped.
                        break;
                    }
                }
            }
            // The per-step decrements are truncated, so curHP is finally set from the value saved
            // before the animation minus the full loss, clamped at zero.
            curHP = backupHP-(int)hurtNum;
            if(curHP < 0)
            {
                curHP = 0;
            }
            labelHP.text = curHP.ToString() + "/" + hpTotal.ToString();
            IsHpChanging = false;
        }

        private IEnumerator dealHPAni(UISprite sprite, float delta)
        {
            while (delta > 0.0001)
            {
                Vector4 reg = sprite.drawRegion;
                reg.z -= 0.02f;
                delta -= 0.02f;
                reg.z = Mathf.Max(reg.z, 0);
                sprite.drawRegion = reg;
                // Each 0.02 step of width equals 0.02 × hpTotal / segments HP; 10000 over 5
                // segments gives 40 HP per step, one step every 0.04 s.
                float temp = 0.02f * hpTotal / nameUISpriteHP.Length;
                curHP -= (int)temp;
                if (curHP < 0)
                {
                    curHP = 0;
                }
                labelHP.text = curHP.ToString() + "/" + hpTotal.ToString();
                yield return new WaitForSeconds(0.04f);
            }
            // Snaps a tiny leftover width to zero so an empty bar is not drawn.
            if (sprite.drawRegion.z < 0.001)
            {
                sprite.drawRegion = Vector4.zero;
            }
        }
    }
}
