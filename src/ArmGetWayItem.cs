/*
 * Shows one stage as a label built from its chapter ID and name. When clicked, it asks
 * PointsSystem whether the stage can be played. A blocked stage posts the returned reason as a
 * notice; otherwise the ARMGETWAY panel is hidden and stage selection opens on that stage.
 */
using UnityEngine;
using System.Text;

public class ArmGetWayItem : MonoBehaviour
{
	public UILabel nameLab;
	
	[HideInInspector]
	public int m_iStageID;
	
	void OnClick()
	{
		string sWhy = null;
		bool bCanPlay = PointsSystem.instance.CanStagePlay( m_iStageID, out sWhy);
		if( !bCanPlay )
		{
			SysNotice.instance.AddNotice( sWhy );
			return;
		}
		GUIControl.instance.ShowGUI( GUIState.ARMGETWAY, false );
		PointsSystem.instance.OpenStageSelect( m_iStageID, m_iStageID );
	}
	
	/// <summary>
	/// @iStageID
	/// </summary>
	public void UpdateItem(int iStageID)
	{
		m_iStageID = iStageID;
		PointsSystem pt = PointsSystem.instance;
		conf.ResPassDesc stagr = pt.GetPassDescRes(m_iStageID);
		if(stagr == null)
		{
			return;
		}

        StringBuilder sb = new StringBuilder();
		sb.Append("第");
		sb.Append(stagr.iChapterID);
		sb.Append("章-");
		sb.Append(Common.UTF8ByteToString(stagr.szName));
		nameLab.text = sb.ToString();
	}
}
