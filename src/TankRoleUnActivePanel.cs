/*
 * View for a tank role the player hasn't activated. It fills the name, description and picture
 * from config, and shows how many of the activation item are held against the required count. The
 * activate button appears only once enough items are held. The tank ID is stored so that the
 * button handler can send the activation request for that role.
 */
using UnityEngine;
using cs;
using conf;

public class TankRoleUnActivePanel : MonoBehaviour
{
	public UILabel nameLab;
	public UILabel descLab;
	public UITexture modelTex;
	public GameObject activeBtn;
	public GameObject activeDesc;
	public GameObject progressBar;
	public GameObject activeItem;

	private int m_iTankID;

	public void UpdateUI(int iTankID)
	{
		ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		if (resSystem == null)
			return;

		// Stored before the config lookup, so the ID is kept even when no record is found.
		m_iTankID = iTankID;

		conf.ResTankRole resTankRole = resSystem.resTankRole.GetRecord(iTankID);
		if (resTankRole == null)
			return;
		
		if (nameLab != null)
		{
			nameLab.text = Common.UTF8ByteToString(resTankRole.szName);
		}
		
		if (descLab != null)
		{
			descLab.text = Common.UTF8ByteToString(resTankRole.szDetailsDesc);
		}
		
		if (modelTex != null)
		{
			string strTexName = Common.UTF8ByteToString(resTankRole.szTankPic);
			string strTexPath = "Textures/TankRole/" + strTexName;
			modelTex.mainTexture = Resources.Load(strTexPath) as Texture;
		}

		//----------------
		// 激活
		//----------------
		UpdateProgress(resTankRole);

		// 激活所需物品
		if (activeItem != null)
		{
			CItemSystem.instance.SetItemCell(activeItem, resTankRole.iActiveNeedItemID);
		}
	}

	private void UpdateProgress(conf.ResTankRole resTankRole)
	{
		if (resTankRole == null)
			return;
		
		int curVal = CItemSystem.instance.GetItemCount(resTankRole.iActiveNeedItemID);
		int fullVal = resTankRole.iActiveNeedItemNum;
		
		// Example: 7 held of 10 needed gives a 0.7 bar, the label "7/10" and the description in
		// place of the button. At 10 or more held, the button replaces the description.
		bool bActive = (curVal >= fullVal);
		
		if (activeBtn != null)
		{
			activeBtn.SetActive(bActive);
		}
		
		if (activeDesc != null)
		{
			activeDesc.SetActive(!bActive);
		}
		
		if (progressBar != null)
		{
			progressBar.GetComponent<UISlider>().value = (float)curVal / fullVal;
			
			UILabel lab = progressBar.GetComponentInChildren<UILabel>();
			if (lab != null)
			{
				lab.text = curVal + "/" + fullVal;
			}
		}
	}
	
	public void OnClickTankRoleActiveBtn()
	{
		CTankRoleSystem tankRoleSystem = CGameRoot.GetGameSystem<CTankRoleSystem>();
		if (tankRoleSystem != null)
		{
			tankRoleSystem.SendTankRoleActiveMsg(m_iTankID);
		}
	}
}
