/*
 * Shows a boss health bar that polls every TankBase under the boss and eases the displayed number
 * toward their summed current HP. CheckHpChange totals max HP once, then every interval writes the
 * clamped sum into _targetHP. Update moves _curHP toward it by a step that grows with the gap,
 * updates the text, and splits HP into one segment, or two above 10000 total. The front sprite's
 * width shows the share left in the current segment and the back sprite the segment below; the bar
 * hides itself when the boss is gone or HP reaches zero.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Boss multi hp simple.
/// </summary>
public class BossMultiHPSimple : MonoBehaviour
{
    [Tooltip("当前血条")]
    public UISprite curSprite;
    [Tooltip("背景血条")]
    public UISprite backSprite;
    [Tooltip("血条个数和颜色")]
    public string[] nameUISpriteHP;
    [Tooltip("当前血量/总血量的文字描述")]
    public UILabel labelHP;
    [Tooltip("血条个数文字描述")]
    public UILabel labelCount;
    [Tooltip("boss 对象")]
    public GameObject boss;

    private int _hpTotal;   // boss的总血量
    private int _curHP;     // 当前血量
    /// <summary>
    /// _curHP is the value shown and _targetHP the last polled sum; Update does nothing while they
    /// match or before _hpTotal is known.
    /// </summary>
    private int _targetHP;  // 目标血量

    private int _segmentCount;  // 血条分段数量
    private Vector4 _originDim;

    /// <summary>
    /// Awake.
    /// </summary>
    private void Awake()
    {
        // Awake then resets the counters through OnDisable, the same reset the component gets each
        // time it is disabled.
        _originDim = Vector4.zero;

        // 不论第一次还是循环使用,都初始化内部数据
        OnDisable();
    }

    private void OnEnable()
    {
        if (backSprite != null)
        {
            _originDim = backSprite.drawingDimensions;
        }
        else
        {
            _originDim = Vector4.zero;
        }

        // 标签清空
        labelCount.text = string.Empty;
        labelHP.text = string.Empty;

        if (curSprite != null)
        {
            if (nameUISpriteHP != null && nameUISpriteHP.Length > 0)
            {
                curSprite.spriteName = nameUISpriteHP[nameUISpriteHP.Length - 1];
            }

            // Full width is the z component of the back sprite's drawing dimensions read above, so
            // the bar starts full.
            curSprite.width = (int)(_originDim.z);
        }

        // 开始检测的协程
        StartCoroutine(CheckHpChange(0.5f));
    }

    private void OnDisable()
    {
        _curHP = 0;
        _targetHP = 0;
        _hpTotal = 0;
        // One segment as the default keeps the division in Update valid until CheckHpChange sets
        // the real count.
        _segmentCount = 1;
    }

    /// <summary>
    /// Update.
    /// </summary>
    private void Update()
    {
        int diffHP = Mathf.Abs(_targetHP - _curHP);
        if (_hpTotal > 0 && diffHP != 0)
        {
            int sign = _curHP < _targetHP ? 1 : -1;
            // The step never exceeds the gap, so _curHP never overshoots: a gap of 750 moves 40
            // per frame, 8 moves 2, and 3 moves 1.
            if (diffHP > 1000)
            {
                sign *= 100;
            }
            else if (diffHP > 500)
            {
                sign *= 40;
            }
            else if (diffHP > 300)
            {
                sign *= 30;
            }
            else if (diffHP > 100)
            {
                sign *= 10;
            }
            else if (diffHP > 10)
            {
                sign *= 5;
            }
            else if (diffHP > 5)
            {
                sign *= 2;
            }
            else
            {
                sign *= 1;
            }

            _curHP += sign;
            _curHP = Mathf.Max(0, _curHP);

            labelHP.text = _curHP.ToString() + "/" + _hpTotal.ToString();

            // Calculate hp segment count.
            int barCount = _segmentCount;
            // Integer division: 12000 total in two segments gives 6000 per bar; with 8000 shown,
            // curBar is 1, the label reads x1, the back sprite uses entry 0, the front uses entry
            // 1, and its width is 2000/6000 of full.
            int hpPerBar = Mathf.FloorToInt(_hpTotal / barCount);
            int curBar = Mathf.FloorToInt(_curHP / hpPerBar);

            if (curBar == 0)
            {
                labelCount.text = string.Empty;
                NGUITools.SetActiveSelf(backSprite.gameObject, false);
            }
            else
            {
                labelCount.text = "x" + curBar.ToString();
                backSprite.spriteName = nameUISpriteHP[curBar - 1];
                NGUITools.SetActiveSelf(backSprite.gameObject, true);
            }
            curSprite.spriteName = nameUISpriteHP[Mathf.Min(curBar, nameUISpriteHP.Length - 1)];

            // Get current segment hp.
            int exHP = _curHP % hpPerBar;
            // On an exact multiple of hpPerBar the width is left as it was.
            if (exHP > 0)
            {
                SetPercentage((float)exHP / (float)hpPerBar);
            }

            // 血量达到0隐藏该对象
            if (curBar <= 0 && _curHP <= 0)
            {
                NGUITools.SetActive(gameObject, false);
            }
        }
    }

    // Check boss hp change.
    private IEnumerator CheckHpChange(float interval)
    {
        // 首先运行一帧，让其他脚本初始化
        yield return new WaitForEndOfFrame();

        // The TankBase set is collected once, after a frame; destroyed entries are skipped later
        // by the if (tb) test, and parts added afterwards are not counted.
        TankBase[] tankBases = boss.GetComponentsInChildren<TankBase>();
        _hpTotal = 0;
        foreach (var tb in tankBases)
        {
            _hpTotal += tb.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_MAXHP];
        }

        _curHP = _hpTotal;
        _targetHP = _hpTotal;

        if (_hpTotal > 10000)
        {
            _segmentCount = 2;
        }
        else
        {
            _segmentCount = 1;
        }

        labelHP.text = _curHP.ToString() + "/" + _hpTotal.ToString();
        
        while (true)
        {
            // A destroyed boss compares equal to null in Unity, which hides the bar and ends
            // polling.
            if (boss == null)
            {
                NGUITools.SetActive(gameObject, false);
                yield break;
            }

            yield return new WaitForSeconds(interval);

            _targetHP = 0;
            foreach (var tb in tankBases)
            {
                if (tb)
                {
                    _targetHP += tb.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP];
                }
            }

            _targetHP = Mathf.Clamp(_targetHP, 0, _hpTotal);
        }
    }

    // Set hp percentage.
    private void SetPercentage(float p)
    {
        if (curSprite != null)
        {
            curSprite.width = (int)(_originDim.z * p);
        }
    }
}
