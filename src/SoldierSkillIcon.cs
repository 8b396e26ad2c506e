/*
 * Shows one skill as an icon with a level label, or as a lock icon. SkillID picks the sprite from
 * the skill config, and Level keeps the level only as "Lv.N" label text and parses it back when
 * read.
 */
using UnityEngine;

public class SoldierSkillIcon : MonoBehaviour 
{
	public UISprite Icon;
	public UILabel LbLevel;
	public UISprite LockIcon;
	
	private int _id;

	// Use this for initialization
	void Awake()
	{
		_id = 0;
	}
	
	public int SkillID
	{
		get
		{
			return _id;
		}
		set
		{
			if(_id == value)
			{
				return;
			}
			
			_id = value;
			
			// Values of 0 or less clear the icon; Reset shows the lock icon only when the id is
			// exactly -1.
			if (_id <= 0)
			{
				Reset();
				
				return;
			}
            NGUITools.SetActiveSelf(LockIcon.gameObject, false);
            NGUITools.SetActiveSelf(Icon.gameObject, true);
			ResCtrlSystem res = CGameRoot.GetGameSystem<ResCtrlSystem>();
			conf.ResSkill rec = res.resSkill.GetRecord(_id);
			if (rec != null)
			{
				Icon.atlas = UIResPool.GetInstance().GetAtlas("ItemGUI");
				Icon.spriteName = Common.ByteToString(rec.szIcon);
			}
		}
	}
	
	public int Level
	{
		get
		{
			// Strips a leading "Lv." and parses the rest, so "Lv.7" gives 7 and empty or other
			// text gives -1.
			int level = 0;
			string text = LbLevel.text;
			if (text != null && text.StartsWith("Lv."))
			{
				text = text.Substring(3);
			}
			if(int.TryParse(text, out level))
			{
				return level;
			}
			
			return -1;
		}
		set
		{
			if(value > 0)
			{
                NGUITools.SetActive(LbLevel.gameObject, true);
				LbLevel.text = "Lv." + value.ToString();
			}
			else
			{
                // Zero or a negative value hides the label but keeps its old text, which the
                // getter still reads.
                NGUITools.SetActive(LbLevel.gameObject, false); ;
			}
		}
	}
	
	void Reset()
	{
		LbLevel.text = string.Empty;
        NGUITools.SetActive(LbLevel.gameObject, false);
        if (_id == -1)
        {
            NGUITools.SetActiveSelf(LockIcon.gameObject, true);
            NGUITools.SetActiveSelf(Icon.gameObject, false);
        }
        else
        {
            NGUITools.SetActiveSelf(LockIcon.gameObject, false);
            NGUITools.SetActiveSelf(Icon.gameObject, false);
        }
		
	}
}
