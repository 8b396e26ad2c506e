/*
 * Fills a panel with the player's current fighting tank each time the component is enabled.
 * OnEnable calls ShowSelfTankInfo, which reads the tank from CTankRoleSystem and its static record
 * from the resource tables. It then writes the portrait, fight power, stars, name, level and rank
 * frame into whichever of the widgets are assigned.
 */
using System;
using UnityEngine;
using cs;
using conf;

public class SelfTankInfo : MonoBehaviour
{
    /// <summary>
    /// 玩家坦克信息Struct
    /// </summary>
	[System.Serializable]
	public struct PlayerTankInfo
	{
		public UILabel TankName;
		public UISprite nameFrame;
		public UITexture modelTex;
		public UILabel Level;
		public UILabel Power;
	}

	[SerializeField]
	public PlayerTankInfo m_SelfTank;

	public StarGroup m_TankStar;

	// Use this for initialization
	void Start()
	{
	}
	
	/// <summary>
	/// 显示在按钮上的信息
	/// </summary>
	void OnEnable()
	{
        ShowSelfTankInfo();
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// 显示玩家的当前坦克信息
	/// </summary>
	void ShowSelfTankInfo()
	{
		CTankRoleSystem roleSys = CGameRoot.GetGameSystem<CTankRoleSystem> ();
		if (roleSys == null) {
			return ;
		}
		TankRoleDB curRoleInfo = roleSys.GetCurFightTankRoleInfo ();
		// The static record is found by the tank's iID, and its byte fields szTankPic and szName
		// are turned into strings from UTF-8 below.
		ResTankRole res = ResCtrlSystem.instance.resTankRole.GetRecord(curRoleInfo.iID);

		if (m_SelfTank.modelTex != null)
		{
			string UIModel = Common.UTF8ByteToString(res.szTankPic);
			// The picture name is appended to this fixed folder, and the texture is loaded from
			// Resources by that path.
			string path = "Textures/TankRole/" + UIModel;
			Texture tex = Resources.Load(path) as Texture;
			m_SelfTank.modelTex.mainTexture = tex;
		}

        int fightPower = roleSys.GetTotalFightPower(curRoleInfo.iID);
		if (m_SelfTank.Power != null)
		{
			m_SelfTank.Power.text = fightPower.ToString();
		}

		if(m_TankStar != null)
		{
			m_TankStar.SetStarIcon(curRoleInfo.chStar);
		}

		if (m_SelfTank.TankName != null)
		{
			m_SelfTank.TankName.text = Common.UTF8ByteToString(res.szName);
		}
		
		if (m_SelfTank.Level != null)
		{
            // A tank at level 12 shows as "LV:12".
            m_SelfTank.Level.text = "LV:" + curRoleInfo.nLevel.ToString();
		}

		if (m_SelfTank.nameFrame != null)
        {
            m_SelfTank.nameFrame.spriteName = CItemSystem.GetRankSpriteName(curRoleInfo.chRank);
		}
		
	}

}
