/*
 * Shows the result popup of a soldier quality upgrade: before and after portraits, attribute rows
 * with their differences, and a skill panel when a "SoliderSkillGet" message reports a new skill.
 * Start spawns the background effect and then reveals the rows by stepping ClipMask's clip offset.
 * OnClose ignores clicks during the first two seconds after Awake.
 */
using UnityEngine;
using System.Collections;

public class SoldierQualityUpResult : MonoBehaviour 
{
	public SoldierIcon Photo1;
	public SoldierIcon Photo2;
	public UILabel LbNames;
	public UILabel LbValuesOrigin;
	public UILabel LbValuesUp;
	public UISprite[] Arrows;
	public UILabel LbvaluesAdd;
	public UIPanel PnlSkill;
	public UISprite SkillIcon;
	public UILabel LbSkillName;
	public UILabel LbSkillDesc;
	public UIPanel ClipMask;
	public GameObject PrefabBackgroundEffect;
	
	/// <summary>
	/// Time.timeSinceLevelLoad recorded at Awake; OnClose measures its two-second wait from here.
	/// </summary>
	private float _startTime;
	
	void Awake()
	{
		_startTime = Time.timeSinceLevelLoad;
		Messenger.AddListener<cs.SkillDB>("SoliderSkillGet", OnSvrSkillGet);
		
		// The mask starts invisible and becomes visible when the first delay in Start ends.
		ClipMask.alpha = 0.0f;
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener<cs.SkillDB>("SoliderSkillGet", OnSvrSkillGet);
	}
		
	IEnumerator Start()
	{
		if (PrefabBackgroundEffect != null)
		{
			UIEffectQueuer ueq = GetComponentInChildren<UIEffectQueuer>();
			if (ueq != null)
			{
				GameObject eff = Instantiate(PrefabBackgroundEffect) as GameObject;
				eff.transform.parent = ueq.transform;
				eff.transform.localPosition = Vector3.zero;
				eff.transform.localScale = Vector3.one;
				
				ueq.Reset();
			}
		}
		
		yield return new WaitForSeconds(0.5f);
		
		ClipMask.alpha = 1.0f;
		Vector2 offset = new Vector2(0.0f, 180.0f);
		// clipOffset.y steps through 150, 120, 90, 60, 30 and 0, one step every 0.4 s after a 0.5
		// s wait, so the last step lands 2.5 s after Start begins.
		for (int i = 0; i < 6; i++)
		{
			offset.y -= 30.0f;
			ClipMask.clipOffset = offset;
			
			yield return new WaitForSeconds(0.4f);
		}
	}
	
	/// <summary>
	/// origin and current must be non-null. Photo1 is drawn straight from origin, while Photo2
	/// takes current.id and so shows the soldier system's active data.
	/// </summary>
	public void ShowResult(SoldierData origin, SoldierData current)
	{
		Photo1.SetByData(origin);
		Photo2.SoldierID = current.id;
		
		LbNames.text = string.Format("{0}:\n{1}:\n{2}:",
			Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_MAXHP), Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_ATK), Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_DEFEND));
		LbValuesOrigin.text = string.Format("{0}\n{1}\n{2}", origin.hp, origin.attack, origin.defence);
		LbValuesUp.text = string.Format("{0}\n{1}\n{2}", current.hp, current.attack, current.defence);
		
		// Origin special values are reordered into current's type order, so each row compares the
		// same attribute. For example, origin types [A,B,C] with values [5,7,9] and current types
		// [B,A,D] give [7,5,0]; a type with no match stays 0.
		int[] originSpecialsort = new int[3];
		if (current.SpeicialPropertyTypes != null)
		{
			for (int i = 0; origin.SpeicialPropertyTypes != null && i < 3; i++)
			{
				if ((int)current.SpeicialPropertyTypes[i] == (int)origin.SpeicialPropertyTypes[0])
				{
					originSpecialsort[i] = origin.special0;
				}
				else if ((int)current.SpeicialPropertyTypes[i] == (int)origin.SpeicialPropertyTypes[1])
				{
					originSpecialsort[i] = origin.special1;
				}
				else if ((int)current.SpeicialPropertyTypes[i] == (int)origin.SpeicialPropertyTypes[2])
				{
					originSpecialsort[i] = origin.special2;
				}
			}
			
			// The row count follows the last nonzero special type: six rows when the third is set,
			// five when the second is set, four when only the first is set. Negative values print
			// as 0.
			if ((int)current.SpeicialPropertyTypes[2] > 0)
			{
				LbNames.text = string.Format("{0}:\n{1}:\n{2}:\n{3}:\n{4}:\n{5}:",
					Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_MAXHP), Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_ATK), Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_DEFEND),
					Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[0]), Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[1]), Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[2]));
				
				LbValuesOrigin.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}",
					origin.hp, origin.attack, origin.defence, originSpecialsort[0] < 0 ? 0 : originSpecialsort[0], originSpecialsort[1] < 0 ? 0 : originSpecialsort[1], originSpecialsort[2] < 0 ? 0 : originSpecialsort[2]);
				
				LbValuesUp.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}",
					current.hp, current.attack, current.defence, current.special0 < 0 ? 0 : current.special0, current.special1 < 0 ? 0 : current.special1, current.special2 < 0 ? 0 : current.special2);
			}
			else if ((int)current.SpeicialPropertyTypes[1] > 0)
			{
				LbNames.text = string.Format("{0}:\n{1}:\n{2}:\n{3}:\n{4}:",
					Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_MAXHP), Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_ATK), Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_DEFEND),
					Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[0]), Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[1]));
				
				LbValuesOrigin.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}",
					origin.hp, origin.attack, origin.defence, originSpecialsort[0] < 0 ? 0 : originSpecialsort[0], originSpecialsort[1] < 0 ? 0 : originSpecialsort[1]);
				
				LbValuesUp.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}",
					current.hp, current.attack, current.defence, current.special0 < 0 ? 0 : current.special0, current.special1 < 0 ? 0 : current.special1);
			}
			else if ((int)current.SpeicialPropertyTypes[0] > 0)
			{
				LbNames.text = string.Format("{0}:\n{1}:\n{2}:\n{3}:",
					Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_MAXHP), Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_ATK), Common.GetAttrNameByID((int)cs.BASE_ATTR_TYPE.ATTR_TANK_DEFEND),
					Common.GetAttrNameByID((int)current.SpeicialPropertyTypes[0]));
				
				LbValuesOrigin.text = string.Format("{0}\n{1}\n{2}\n{3}",
					origin.hp, origin.attack, origin.defence, originSpecialsort[0] < 0 ? 0 : originSpecialsort[0]);
				
				LbValuesUp.text = string.Format("{0}\n{1}\n{2}\n{3}",
					current.hp, current.attack, current.defence, current.special0 < 0 ? 0 : current.special0);
			}
		}
		
		// All six differences are always computed, so every arrow sprite is set even when fewer
		// rows are shown.
		string compareStr = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}",
			Compare(0, current.hp, origin.hp), Compare(1, current.attack, origin.attack), Compare(2, current.defence, origin.defence), 
                Compare(3, current.special0, originSpecialsort[0]), Compare(4, current.special1, originSpecialsort[1]), Compare(5, current.special2, originSpecialsort[2]));
		
		LbvaluesAdd.text = compareStr;
	}
	
	/// <summary>
	/// A positive id enables the skill panel's TweenPosition and fills the name, description and
	/// icon from the skill config; 0 or less disables the tween. A missing record leaves the tween
	/// enabled and the old texts in place.
	/// </summary>
	public void ShowNewSkill(int id)
	{
		if (id > 0)
		{
			if (PnlSkill != null)
			{
				TweenPosition tp = PnlSkill.GetComponent<TweenPosition>();
				tp.enabled = true;
			}
			
			ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
			conf.ResSkill rec = res.resSkill.GetRecord(id);
			if (rec == null)
			{
				return;
			}
			
			if (LbSkillName != null)
			{
				LbSkillName.text = Common.UTF8ByteToString(rec.szName);
			}
			if (LbSkillDesc != null)
			{
				LbSkillDesc.text = Common.UTF8ByteToString(rec.szDesc);
			}
			if (SkillIcon != null)
			{
				SkillIcon.atlas = UIResPool.GetInstance().GetAtlas("ItemGUI");
				SkillIcon.spriteName = Common.ByteToString(rec.szIcon);
			}
		}
		else
		{
			if (PnlSkill != null)
			{
				TweenPosition tp = PnlSkill.GetComponent<TweenPosition>();
				tp.enabled = false;
			}
		}
	}

	public void OnClose()
	{
		if (Time.timeSinceLevelLoad - _startTime < 2.0f)
		{
			return;
		}
		Destroy(gameObject);
	}
	
	void OnSvrSkillGet(cs.SkillDB sdb)
	{
		if (sdb != null)
		{
			ShowNewSkill(sdb.iID);
		}
	}
	
	/// <summary>
	/// Returns the absolute value of value1 - value2 and sets the arrow at index: "jiantou" when
	/// the value grew, "jiantou_suo" when it fell, and none when equal. For example, 120 against
	/// 100 gives "20" with "jiantou". A value2 of -1 is handled apart: value1 is shown as it is
	/// with "jiantou", or nothing is shown when both are -1.
	/// </summary>
	string Compare(int index, int value1, int value2)
	{
		if(value2 == -1)
		{
			if(value1 == value2)
			{
				Arrows[index].spriteName = string.Empty;
				return string.Empty;
			}
			
			Arrows[index].spriteName = "jiantou";
			
			return value1.ToString();
		}
		
		int increment = value1 - value2;
		if (increment > 0)
		{
			Arrows[index].spriteName = "jiantou";
		}
		else if (increment < 0)
		{
			Arrows[index].spriteName = "jiantou_suo";
		}
		else
		{
			Arrows[index].spriteName = string.Empty;
		}
		
		return Mathf.Abs(increment).ToString();
	}
}
