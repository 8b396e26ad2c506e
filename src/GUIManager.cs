/*
 * Scene singleton storing the next GUIState to open, reset to NONE in Awake and consumed by
 * GUIControl, plus the selected map's config ID.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	public static GUIManager instance;
    
    [HideInInspector]
    public GUIState m_nextGUIState;     //标识下一个gui状态
    [HideInInspector]
    public int curSelMapCfgID;          //准备作战的地图-->配置ID方便读配置表
    
    //==============================================
	public void Awake(){
		instance = this ;
        m_nextGUIState = GUIState.NONE;
	}   
}
