/*
 * Shows two soldiers side by side. The first is shown as it is, and the second has its three
 * special attributes reordered to line up with the first soldier's slots. Arrow sprites then mark
 * seven compared values. OK hands the second soldier to the stored callback and closes the panel,
 * while Cancel only closes it.
 */
using UnityEngine;
using cs;

/// <summary>
/// 奇兵详细对比窗体
/// </summary>
public class SoldierComparePanel : MonoBehaviour
{
    public const string SPRITE_NAME_UP = "jiantou";
    public const string SPRITE_NAME_DOWN = "jiantou_suo";
    public const string SPRITE_NAME_EQUAL = "";

    public SoldierIcon Photo1;
    public UILabel LbFight1;
    public UILabel LbNormals1;
    public SoldierSpecialAttrs Specials1;
    public SoldierIcon Photo2;
    public UILabel LbFight2;
    public UILabel LbNormals2;
    public SoldierSpecialAttrs Specials2;
    public UISprite[] Decorates;

    private SoldierData _cache = null;
    private Callback<SoldierData> _onOK = null;

	public void RefreshContent(SoldierData sd1, SoldierData sd2, Callback<SoldierData> okCallback)
    {
        // If either soldier is null, nothing is drawn and the callback is not stored.
        if (sd1 == null || sd2 == null) return;
        _onOK = okCallback;
        _cache = sd2;
        // Both sides are laid out using the first soldier's role.
        int role = sd1.role;
        BASE_ATTR_TYPE[] s1 = null;
        s1 = sd1.SpeicialPropertyTypes;
        Photo1.SoldierID = sd1.id;
        LbFight1.text = sd1.fight.ToString();
        LbNormals1.text = Specials1.FormatNormalProperties(sd1);
        Specials1.SetFixProperty(role, s1[0], sd1.special0, s1[1], sd1.special1, s1[2], sd1.special2);

        Photo2.SoldierID = sd2.id;
        LbFight2.text = sd2.fight.ToString();
        LbNormals2.text = Specials2.FormatNormalProperties(sd2);
        BASE_ATTR_TYPE[] s2 = null;
        s2 = sd2.SpeicialPropertyTypes;

        int[] vs2 = new int[] { sd2.special0, sd2.special1, sd2.special2 };
        // idxs[i] holds the first soldier's slot that the second soldier's i-th special type is
        // placed into.
        int[] idxs = new int[] { -1, -1, -1 };
        int[] lack = new int[] { 0, 1, 2 };
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (s2[i] == s1[j])
                {
                    idxs[i] = j;
                    break;
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            // When a type has no match in the first soldier, it takes the last slot index not yet
            // used by another row; row 0 takes slot 0 when no other row uses it.
            if (idxs[i] == -1)
            {
                if (i == 0 && idxs[1] != lack[0] && idxs[2] != lack[0])
                {
                    idxs[i] = lack[0];
                }
                else
                {
                    int free = -1;
                    for (int n = 0; n < 3; n++)
                    {
                        free = lack[n];
                        for (int m = 0; m < 3; m++)
                        {
                            if (idxs[m] == free)
                            {
                                free = -1;
                                break;
                            }
                        }
                        if (free != -1) idxs[i] = free;
                    }
                }
            }
        }
        // Example: first types A,B,C and second types B,D,A give matches 1,-1,0. Row 1 then takes
        // slot 2, the only free one, so slot 0 is A, slot 1 is B and slot 2 is D.
        BASE_ATTR_TYPE[] ts2 = new BASE_ATTR_TYPE[3];
        // Slots left unfilled keep -1, the same "no value" marker the special getters return.
        int[] avs2 = new int[] { -1, -1, -1 };
        for (int i = 0; i < 3; i++)
        {
            ts2[idxs[i]] = s2[i];
            avs2[idxs[i]] = vs2[i];
        }
        Specials2.SetFixProperty(role, ts2[0], avs2[0], ts2[1], avs2[1], ts2[2], avs2[2]);


        // Decorates needs seven entries, one each for fight, the three specials, hp, attack and
        // defence.
        Compare(0, sd1.fight, sd2.fight);
        Compare(1, sd1.special0, avs2[0]);
        Compare(2, sd1.special1, avs2[1]);
        Compare(3, sd1.special2, avs2[2]);
        Compare(4, sd1.hp, sd2.hp);
        Compare(5, sd1.attack, sd2.attack);
        Compare(6, sd1.defence, sd2.defence);
    }

    void Compare(int index, int v1, int v2)
    {
        // The arrow points up when the second value is larger or the first is missing (-1), and
        // down when it is smaller or the second is missing. Equal values, including two -1 values,
        // clear the sprite.
        if (v1 == v2)
        {
            Decorates[index].spriteName = string.Empty;
            return;
        }
        if (v1 == -1)
        {
            Decorates[index].spriteName = SPRITE_NAME_UP;
            return;
        }
        if (v2 == -1) 
        {
            Decorates[index].spriteName = SPRITE_NAME_DOWN;
            return;
        }
        Decorates[index].spriteName = v1 < v2 ? SPRITE_NAME_UP : SPRITE_NAME_DOWN;
    }

    public void OnClickCancel()
    {
        GameObject.Destroy(gameObject);
    }

    public void OnClickOK()
    {
        // The callback receives the second soldier, the one passed in as the candidate.
        if (_onOK != null)
            _onOK(_cache);
        GameObject.Destroy(gameObject);
    }
}
