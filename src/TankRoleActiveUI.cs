/*
 * Shows a tank role's name and picture from its config record, looked up by ID through the
 * resource system. The picture is loaded by name from the Textures/TankRole resource folder. The
 * static instance is set in Awake and cleared in OnDestroy, so other code can reach the panel
 * while it exists.
 */
using UnityEngine;
using conf;

public class TankRoleActiveUI : MonoBehaviour
{

	public static TankRoleActiveUI instance;

	public UILabel nameLab;
	public UITexture modelTex;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void UpdateTankRoleActiveInfo(int iTankID)
	{
		ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		if (resSystem == null)
			return;
		
		conf.ResTankRole resTankRole = resSystem.resTankRole.GetRecord(iTankID);
		if (resTankRole == null)
			return;
		
		if (nameLab != null)
		{
			nameLab.text = Common.UTF8ByteToString(resTankRole.szName);
		}
		
		if (modelTex != null)
		{
			string strTexName = Common.UTF8ByteToString(resTankRole.szTankPic);
			string strTexPath = "Textures/TankRole/" + strTexName;
			modelTex.mainTexture = Resources.Load(strTexPath) as Texture;
		}
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
