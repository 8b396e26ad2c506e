/*
 * Animates a base building's health bar and reports when the building is destroyed.
 */
using UnityEngine;

/// <summary>
/// 家(主堡)，被击杀后失败
/// </summary>
public class HomeBase : MonoBehaviour 
{
	public MapTileHealth _hp = null;
    public SpriteRenderer HpImage = null;
    private float m_fLastHpPer = 0.0f;

	void Start () 
	{
		_hp = GetComponent<MapTileHealth>();
	}
	
	void Update () 
	{
        if (_hp != null && HpImage != null)
        {
            // The shown fill moves toward CurLife/Life at one unit per second without
            // overshooting; e.g. going from 1.0 to 0.5 takes about half a second. Once Died is
            // set, the message broadcast depends on the object's tag, and the component disables
            // itself so the message is sent just once.
            float fPer = ((float)_hp.CurLife / (float)_hp.Life);
            if (m_fLastHpPer != fPer)
            {
                if (m_fLastHpPer > fPer)
                {
                    m_fLastHpPer -= Time.deltaTime;
                    if (m_fLastHpPer < fPer)
                        m_fLastHpPer = fPer;
                }
                else
                {
                    m_fLastHpPer += Time.deltaTime;
                    if (m_fLastHpPer > fPer)
                        m_fLastHpPer = fPer;
                }

                HpImage.renderer.material.SetFloat("_Fill", m_fLastHpPer);
            }
        }

		if (_hp != null && _hp.Died)
		{
			if(this.tag == "Home")
			{
				Messenger.Broadcast("OnHomeDestroyed");
			}
			else if(this.tag == "TargetBuilding")
			{
				Messenger.Broadcast("OnTargetBuildingDestroyed");
			}
			enabled = false;
		}
	}

	public void FixHomeWall(bool bWarningFirst, float keepTime, float lastWaringTime)
	{
	}

	public void FixWallPermenant(bool bFlag)
	{
	}
}
