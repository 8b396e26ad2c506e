/*
 * Drives one skill button. OnInit loads the skill record and sets the button sprites, and an
 * escort skill starts a full cooldown straight away. A click runs OnClick's guards and then
 * UseSkill, which fires the skill from the player's tank, starts the cooldown and, for escort
 * skills, broadcasts "OnSkillUsed". Update counts the cooldown down and re-enables the button.
 * Bomb-skill use and cooldown statistics go to CGameSafe.
 */
using UnityEngine;

public class SkillBtn : MonoBehaviour
{
    public UISprite m_Progress;
    public UISprite m_Background;
    public UILabel m_Time;
    public GameObject m_SkillItemCount; //显示技能道具使用数量

    private bool m_IsEscortSkill;
    private int m_SkillID;
    /// <summary>
    /// Set from the record's bCD in OnInit.
    /// </summary>
    public float m_CdTime;

    private float m_BeginCdTime;
    private bool m_SkillBegined;
        
    private int m_iSkillItemCount = 0;
    private int m_iSkillItemID = 0; //技能道具ID号
    private conf.ResSkill m_RecSkill = null;

    /// <summary>
    /// Holds 0 until the first bomb use, and 0 is the "no previous use" marker.
    /// </summary>
    private float m_iLastBombTime = 0;
    /// <summary>
    /// Makes the cooldown-full statistic fire once per cooldown.
    /// </summary>
    private bool m_IsCdFull = false;

    // Use this for initialization
    void Awake()
    {
        
    }

    void Start()
    {
    }

    void Update()
    {
        if (!m_SkillBegined)
        {
            return;
        }

        // Remaining seconds. The label rounds up by adding 1 before truncating, so 29.3 left shows
        // "30".
        float cdTime = m_CdTime - (Time.time - m_BeginCdTime);
        if (cdTime <= 0)
        {
            m_Progress.gameObject.SetActive(false);
            m_Time.gameObject.SetActive(false);
            m_SkillBegined = false;

            GetComponent<UIImageButton>().enabled = true;

            CollectOnSkillCdFull();
        }
        else
        {
            m_Progress.fillAmount = cdTime / m_CdTime;
            m_Time.text = ((int)(cdTime + 1)).ToString();

            GetComponent<UIImageButton>().enabled = false;
        }
        
       
    }

    public void OnInit(int skillID, bool isEscortSkill = false)
    {
        m_SkillID = skillID;
        m_RecSkill = ResCtrlSystem.instance.resSkill.GetRecord(skillID);
        if (m_RecSkill == null)
        {
            Debug.Log("当前技能数据不存在 SkillID = " + skillID);
            gameObject.SetActive(false);
            return;
        }

        m_CdTime = m_RecSkill.bCD;
        string normalSprite = System.Text.Encoding.UTF8.GetString(m_RecSkill.szIcon).TrimEnd('\0');
        string pressSprite = System.Text.Encoding.UTF8.GetString(m_RecSkill.szPressedIcon).TrimEnd('\0');
        // The normal icon name must be numeric text or Convert.ToInt32 throws. The round trip
        // drops leading zeros, so "007" becomes "7".
        normalSprite = System.Convert.ToInt32(normalSprite).ToString();
        if(pressSprite == string.Empty || pressSprite.Length == 0)
        {
            pressSprite = normalSprite;
        }

        GetComponent<UIImageButton>().normalSprite = normalSprite;
        GetComponent<UIImageButton>().disabledSprite = normalSprite;
        GetComponent<UIImageButton>().pressedSprite = pressSprite;
        GetComponent<UIImageButton>().hoverSprite = normalSprite;

        m_Progress.spriteName = normalSprite;
        m_Background.spriteName = normalSprite;

        m_IsEscortSkill = isEscortSkill;
        // An escort skill starts fully cooled down and uses no item. Otherwise the matching skill
        // item and its count are looked up.
        if (isEscortSkill)
        {
            GetComponent<UIImageButton>().enabled = false;

            m_iSkillItemID = 0;
            m_Progress.gameObject.SetActive(true);
            m_Time.gameObject.SetActive(true);
            m_Time.text = ((int)m_CdTime).ToString();
            m_BeginCdTime = Time.time;
            m_Progress.fillAmount = 1;
            m_SkillBegined = true;
        }
        else
        {
            m_iSkillItemID = CItemSystem.instance.GetSkillItemID(m_SkillID);
            SetSkillItemCount();
        }
    }

    void OnClick()
    {
        if (m_SkillID <= 0)
        {
            return;
        }
        //查询cd，然后可以触发技能
        if (m_SkillBegined)
        {
            return;
        }

        if (m_RecSkill == null)
        {
            return;
        }

        // Clicks do nothing while the game is paused with timeScale 0.
        if (Time.timeScale == 0)
        {
            return;
        }
        // An item-based skill with no items left opens the buy dialog instead of firing.
        if (IsSkillUseFromItem())
        {
            if (!HasSkillItem())
            {
                SkillUIControl.instance.ShowBuySkillDlg(m_iSkillItemID, this);
                return;
            }
        }

        UseSkill();
       
    }

    public void UseSkill()
    {
        CSkillSystem skillSystem = CGameRoot.GetGameSystem<CSkillSystem>();
        if (skillSystem == null)
        {
            return;
        }

        GameObject obj = PlayerTankCreate.instance.SelfTank;
        if (obj == null)
        {
            return;
        }

        Vector3 vec = obj.transform.position;
        // Same target-position rule as the escort skills: 0 uses the camera's position, 3 uses
        // that position offset along z by orthographicSize, and any other value uses the tank's
        // position.
        if (m_RecSkill.bTargetNum == 0)
        {
            vec = Camera.main.transform.position;
        }
        else if (m_RecSkill.bTargetNum == 3)
        {
            vec = Camera.main.transform.position + new Vector3(0.0f, 0.0f, Camera.main.orthographicSize);
        }

        if (!skillSystem.SkillCanUsed(m_SkillID, vec))
        {
            return;
        }

        // Always fired at level 1. The cooldown and statistics below run only if the skill system
        // accepts the skill.
        if (!skillSystem.UseSkill(PlayerTankCreate.instance.SelfTank, m_SkillID, vec, 1))
        {
            return;
        }

        CollectStageStaticsData();
        CollectOnUsedSkill();

        if (m_IsEscortSkill)
        {
            Messenger.Broadcast<int>("OnSkillUsed", m_SkillID);
        }

        m_Progress.gameObject.SetActive(true);
        m_Time.gameObject.SetActive(true);
        m_Time.text = ((int)m_CdTime).ToString();
        m_BeginCdTime = Time.time;
        m_Progress.fillAmount = 1;
        m_SkillBegined = true;

        // Reports one item used at the level time, then refreshes the count display.
        if (IsSkillUseFromItem())
        {
            PointsSystem.instance.SetBattleUseItem(m_iSkillItemID, 1, Time.timeSinceLevelLoad);
            SetSkillItemCount();
        }
    }

   
    void CollectOnUsedSkill()
    {
        if (m_SkillID != CItemSystem.BOMB_SKILLID)
        {
            return;
        }
        m_IsCdFull = false;
    }

    void CollectOnSkillCdFull()
    {
        if (m_SkillID != CItemSystem.BOMB_SKILLID)
        {
            return;
        }

        if (m_IsCdFull)
        {
            return;
        }
        m_IsCdFull = true;
        // Records one more than the current bomb use count.
        CGameSafe.instance.GetBomb().iBombCount4 = CGameSafe.instance.GetBomb().iBombCount1 + 1;
    }

    void CollectStageStaticsData()
    {
        if (m_SkillID != CItemSystem.BOMB_SKILLID)
        {
            return;
        }

        Bomb pBomb = CGameRoot.GetGameSystem<CGameSafe>().GetBomb();
        pBomb.iBombCount1++;
        // Real time is used so paused or scaled time does not change the intervals. For uses at
        // 100.5 and 131.2, 30 is added.
        float currTime = Time.realtimeSinceStartup;
        if (m_iLastBombTime == 0)
        {
            m_iLastBombTime = currTime;
        }
        else
        {
            CGameRoot.GetGameSystem<CGameSafe>().GetBomb().BombCDTime.Add((int)(currTime - m_iLastBombTime));
            m_iLastBombTime = currTime;
        }
    }

    bool IsSkillUseFromItem()
    {
        return m_iSkillItemID > 0;
    }

    /// <summary>
    /// Also refreshes the cached count as a side effect.
    /// </summary>
    bool HasSkillItem()
    {
        m_iSkillItemCount = CItemSystem.GetSkillItemLeftNum(m_iSkillItemID);
        return (m_iSkillItemCount > 0);
    }

    void SetSkillItemCount()
    {
        m_iSkillItemCount = CItemSystem.GetSkillItemLeftNum(m_iSkillItemID);
        if (m_SkillItemCount != null)
        {
            if (m_iSkillItemCount <= 0)
            {
                m_SkillItemCount.SetActive(false);
            }
            else
            {
                m_SkillItemCount.SetActive(true);
                UILabel label = m_SkillItemCount.GetComponentInChildren<UILabel>();
                if(label)
                    label.text = m_iSkillItemCount.ToString();
            }
        }
    }

    /// <summary>
    /// Takes the same guarded path as a click.
    /// </summary>
    public void Trigger()
    {
        OnClick();
    }
}
