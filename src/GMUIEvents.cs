/*
 * GM console panel. Submitted text first goes to HandleClientGMCmd, and a nonzero result means it
 * was handled on the client. Otherwise the text is UTF-8 encoded into a GM packet and sent through
 * NetworkSystem, then saved under "GM Command" to prefill the input next time. Server replies
 * arrive through the GM_CMD listener registered in Start. OnGMCmd writes a timestamped result or
 * error code to ResultLab and dispatches EI_SEND_GM_SUCCESS on success.
 */
using System;
using System.Text;
using UnityEngine;
using cs;
public class GMUIEvents : MonoBehaviour
{

    public UILabel InputLab;
    public UILabel ResultLab;
    
	void Start () 
	{
        EventDispatcher sys=CGameRoot.GetGameSystem<EventDispatcher>();
        sys.RegistEventListener(EventId.GM_CMD, OnGMCmd);

        UIInput inputObj = InputLab.parent.GetComponent<UIInput>();
        // Focuses the input so typing can start immediately.
        inputObj.isSelected = true;

        string strLast = Configuration.GetString("GM Command", string.Empty);
        if (!string.IsNullOrEmpty(strLast))
        {
            inputObj.label.text = strLast;
        }
	}


    public void OnClickSubmitGM()
    {
        int clientRet = HandleClientGMCmd(InputLab.text);
        if (clientRet != 0)
        {
            return;
        }

        NetworkSystem sys = CGameRoot.GetGameSystem<NetworkSystem>();
        CSCltPkgBody body = new CSCltPkgBody();

        //build
        body.construct((uint)EventId.GM_CMD);
        // Sends the text in its original case; HandleClientGMCmd lowercases only its own copy.
        body.stGM.szGMStr = Encoding.UTF8.GetBytes(InputLab.text);

        //send
        int ret = sys.SendMsg(body, CS_CMD_TYPE.CS_CMD_GM);
        Debug.Log("Send GM cmd=\""+InputLab.text+"\"  ret="+ret);

        //store
        Configuration.SetString("GM Command", InputLab.text);
    }
    HandleEventReturns OnGMCmd(EventBase eventBase)
    {
        CSSvrPkgBody body = eventBase.eventValue as CSSvrPkgBody;
        // Events without a server body pass through untouched.
        if (body == null)
            return HandleEventReturns.EVENT_CONTINUE;

        CSGMS gmResult = body.stGM;
        // nEno 0 means success; any other value is shown as the error code.
        if(gmResult.nEno==0)
        {
            ResultLab.text = DateTime.Now.ToLongTimeString() + " " + Encoding.UTF8.GetString(gmResult.szGMResult);
            EventDispatcher sys = CGameRoot.GetGameSystem<EventDispatcher>();
            sys.DispatchEvent((int)SysEventId.EI_SEND_GM_SUCCESS, null);
        }
        else
        {
            ResultLab.text = DateTime.Now.ToLongTimeString()+"  faild in gm operation, error code:" +gmResult.nEno;
        }
       
        Debug.Log("GM Result = " + ResultLab.text);
        // Every path returns EVENT_CONTINUE, so other GM_CMD listeners still receive the event.
        return HandleEventReturns.EVENT_CONTINUE;
    }

    public void OnClickBackToMenu()
    {
        GUIControl.instance.ShowGUI(GUIState.GM, false);
    }

    public int HandleClientGMCmd(string GMStr)
    {
        // Lowercasing makes keyword matching case-insensitive; IndexOf matches anywhere, and
        // branches are tried in order, so text containing both "guide" and "killboss" takes the
        // guide branch.
        GMStr = GMStr.ToLower();

        //此命令解锁避难所脚步
        if (GMStr.IndexOf("unlockallstage")!=-1)
        {
            PointsSystem.instance.m_bUnlockAllStage = true;
            ResultLab.text = "unlockallstage success!";
            return 1;
        }

        else if (GMStr.IndexOf("heart clear") != -1)
        {
            // This branch falls through to return 0, so "heart clear" is also sent to the server.
            CGameRoot.GetGameSystem<CPlayerSystem>().HeartData.nSendHeartNum=0;
        }
        //guide value
        else if (GMStr.IndexOf("guide") !=-1)
        {
            //split args
            string[] args = GMStr.Split(' ');
            if (args.Length !=2)
                return 0;

            int guideStep = -1;
            bool bRet = Int32.TryParse(args[1], out guideStep);
            // A non-numeric step returns 0, so the text goes to the server.
            if (bRet)
            {
                GuideSystem guideSys=CGameRoot.GetGameSystem<GuideSystem>();
                guideSys.LoadFromUserInput(guideStep);

                
                ResultLab.text = "Set fresher guide to step: "+guideStep;
                return 1;
            }
        }
        else if (GMStr.IndexOf("cltencrypt") != -1)
        {
            string[] args = GMStr.Split(' ');
            if (args.Length != 3)
                return 0;

            int value = -1;
            if (!Int32.TryParse(args[1], out value))
            {
                ResultLab.text = "parse value fails!!!";
                Debug.LogWarning(ResultLab.text);
                return 0;
            }

            int key = -1;
            if (!Int32.TryParse(args[2], out key))
            {
                ResultLab.text = "parse key fails!!!";
                Debug.LogWarning(ResultLab.text);
                return 0;
            }

            // The encrypted value is only displayed and logged.
            Int32 enValue = Common.EncryptInt(value, key);

            ResultLab.text = ("encrypt suc:value=" + value + " key=" + key + "aftervalue=" + enValue);
            Debug.LogWarning(ResultLab.text);

            return 1;
        }
        else if (GMStr.IndexOf("killboss") != -1)
        {
            string[] args = GMStr.Split(' ');
            if (args.Length != 2)
                return 0;

            int value = -1;
            if (Int32.TryParse(args[1], out value))
            {
                // A non-numeric count skips this and returns 0, sending the text on.
                GameManager.instance.GMKillBossNum=value;

                ResultLab.text = "Set KillBossNum: " + value;
                return 1;
            }
        }

        // Unrecognised or malformed commands return 0 and are sent to the server.
        return 0;
    }
}
