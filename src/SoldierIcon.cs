/*
 * Draws one soldier's portrait, quality frame, name, level and stars, or hides them all when
 * empty. Setting SoldierID looks the soldier up in the soldier system and calls SetByData; 0 or an
 * id without active data calls Reset.
 */
using UnityEngine;

public class SoldierIcon : MonoBehaviour 
{
	public UISprite Photo;
	public UISprite QualityFrame;
	public UILabel LbName;
	public UILabel LbLevel;
	public StarGroup Stars;
	[Tooltip("是否显示短名称")]
	public bool ShortName;
	
	private int _id;
	
	public void Awake()
	{
		_id = 0;
		
		Reset();
	}
	
	public int SoldierID
	{
		get
		{
			return _id;
		}
		set
		{
			// Assigning the id already held does nothing, so callers that need a redraw after the
			// data changes call SetByData.
			if (_id == value)
			{
				return;
			}
			
			_id = value;
			if (_id == 0)
			{
				Reset();
				
				return;
			}
			
			// If the soldier system is missing, _id keeps the new value but the display is left as
			// it was.
			CSoldierSystem sys = CGameRoot.GetGameSystem<CSoldierSystem>();
			if (sys == null)
			{
				return;
			}
			
			SoldierData data = sys.GetActiveDataByID(_id);
			if (data == null)
			{
				Reset();
			}
			else
			{
				SetByData(data);
			}
		}
	}

    /// <summary>
    /// Fills the widgets from sd without changing _id; a null sd changes nothing. The name, level
    /// and stars are skipped when those fields are not assigned.
    /// </summary>
    public void SetByData(SoldierData sd)
	{
		if (sd == null)
		{
			return;
		}
		
		Photo.spriteName = sd.photo;
        NGUITools.SetActiveSelf( Photo.gameObject, true);
        QualityFrame.spriteName = CItemSystem.GetRankSpriteName(sd.quality);
        NGUITools.SetActiveSelf(QualityFrame.gameObject, true);
		if (LbName != null)
		{
			LbName.text = sd.FormatQualityName(ShortName);
		}
		if (LbLevel != null)
		{
			LbLevel.text = "Lv." + sd.level;
            if (LbLevel.transform.childCount > 0)
            {
                NGUITools.SetActiveSelf(LbLevel.transform.GetChild(0).gameObject, true);
            }
		}
		if (Stars != null)
		{
			NGUITools.SetActive(Stars.gameObject, true);
			Stars.SetStarIcon(sd.star);
		}
	}
	
	void Reset()
	{
        if (Stars)
            NGUITools.SetActive(Stars.gameObject, false);
        if (Photo)
            NGUITools.SetActiveSelf(Photo.gameObject,false);
        if (QualityFrame)
            NGUITools.SetActiveSelf(QualityFrame.gameObject, false);
		if (LbName != null)
		{
			LbName.text = string.Empty;
		}
		if (LbLevel != null)
		{
			LbLevel.text = string.Empty;
		}
        if (LbLevel && LbLevel.transform.childCount > 0)
        {
            NGUITools.SetActiveSelf(LbLevel.transform.GetChild(0).gameObject, false);
        }
	}
}
