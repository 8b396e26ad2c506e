/*
 * Decides whether a stage has a screen dialog for a trigger and, if so, opens it on a shared
 * ScreenTalker object, which it finds by tag or creates under the UI camera. HasTalk leaves the
 * matching record's ID and serial in static fields that ShowScreenTalker then passes to Talker, so
 * the two calls must run in that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using conf;



public class ScreenTalk : MonoBehaviour
{
	private static GameObject instance = null;
	public static GameObject Instance
	{
		get {
			if (!instance) {

				instance = GameObject.FindGameObjectWithTag("ScreenTalker");

				if (!instance) {
					GameObject obj = GameObject.Find("UI Root/Camera");

					GameObject screenTalk = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/GUI/ScreenTalker"));
					screenTalk.name = "ScreenTalker";

					screenTalk.transform.parent = obj.transform;
					screenTalk.transform.localScale = Vector3.one;
					screenTalk.transform.localPosition = Vector3.zero;
					screenTalk.transform.localEulerAngles = Vector3.zero;

					instance = screenTalk;
				}
			}
			return instance;
		}
	}
	
	
	/// <summary>
	/// When no dialog opens, the fade and stage script load happen here at once. Otherwise Talker
	/// does them when the select dialog ends.
	/// </summary>
	public static void ShowScreenTalk()
	{

		if(!ShowScreenTalker(ResDialogTimeType.DIALOG_TRIGGER_SELECT, PointsSystem.instance.CurStageID))
		{
			LoadingInfo.instance.GoonFade(); 
			PointsSystem.instance.LoadCurrCustomScript();
		}
	}
	
	
	public static bool NeedTalk()
	{
		return HasTalk(ResDialogTimeType.DIALOG_TRIGGER_SELECT, PointsSystem.instance.CurStageID);
	}
	
	static int m_stageID = 0;
	static int m_SerID = 0;
	
	/// <summary>
	/// Picks the first record for the stage with the given trigger time whose condition equals cond
	/// or is 0, which matches any cond. Returns false without touching the static fields when none
	/// match.
	/// </summary>
	static bool HasTalk(ResDialogTimeType triggerTime, int stageID, int cond = 0)
	{
		ResCtrlSystem resSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();

		List<ResDialogTime> lstConfig = resSystem.resDialogTime.GetRecordList(stageID);
		if(lstConfig == null)
			return false;
		if(lstConfig.Count <= 0)
			return false;
		
		bool hasTalk = false;
		foreach (ResDialogTime oneCfg in lstConfig)
		{
			if(oneCfg.bTriggerTime == (byte)triggerTime)
			{
				if(cond == oneCfg.bTriggerCond || oneCfg.bTriggerCond == 0)
				{
					m_stageID = oneCfg.iID;
					m_SerID = oneCfg.wSerialID;
					hasTalk = true;
					break;
				}
			}
		}
		return hasTalk;
	}
	
	
	//如果返回true  则需要等待ScreenTalker结束才继续进行
	static public bool ShowScreenTalker(ResDialogTimeType triggerTime, int stageID,int cond = 0 , float delayTime = 0)
	{
		// Completed stages never show a dialog.
		if(PointsSystem.instance.IsStageCompleted(stageID))
			return false;

		if(!HasTalk(triggerTime, stageID, cond) || Instance == null)
			return false;

		Instance.SetActive(true);
		return Instance.GetComponent<Talker>().OpenScreenTalk(m_stageID,m_SerID, (int)triggerTime, delayTime);
	}
	
	static public void Close()
	{
		if(Instance)
			Instance.SetActive(false);
	}
}
