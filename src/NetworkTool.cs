/*
 * testNetworkSystem stands in for the network system without a server. SendMsg only queues a key
 * built from the command and its operation. SysInitial loads recorded server packages from an XML
 * file into versionData, keyed by version and then by command key. SysUpdate runs at most once per
 * 0.05 s of frame time, takes the oldest queued key, and dispatches the recorded packages for the
 * current version as game events. Most of the other interface methods do nothing or return fixed
 * values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using System.Xml;
using System.Xml.Serialization;

using cs;


/// <summary>
/// One recorded command key and the server packages replayed for it. Its public fields are what
/// XmlSerializer reads.
/// </summary>
[Serializable]
public class InterPkg
{

	public int cmd;
	public List<CSSvrPkg> pkgs = new List<CSSvrPkg>();
}

/// <summary>
/// All recorded commands for one version key, as produced by getVerKey.
/// </summary>
[Serializable]
public class InterVerStruct
{
	public uint ver;
	public List<InterPkg> interPkgs = new List<InterPkg>();
}
public class testNetworkSystem : CGameSystem, INetworkSystem
{

	/// <summary>
	/// The version key maps to a command key, which maps to the packages that are dispatched for
	/// it.
	/// </summary>
	private Dictionary<uint, Dictionary<int, List<CSSvrPkg>>> versionData = new Dictionary<uint, Dictionary<int, List<CSSvrPkg>>>();
	/// <summary>
	/// Pending command keys in send order; SysUpdate consumes one per tick.
	/// </summary>
	private List<int> CltCmds = new List<int>();
	private string path = string.Empty; //初始默认目录
	/// <summary>
	/// Only the version built from the message body's BASEVERSION and CURRVERSION is ever looked
	/// up.
	/// </summary>
	private uint verKey = getVerKey(CSCltPkgBody.BASEVERSION, CSCltPkgBody.CURRVERSION);

    private const float waitting = 0.05f;//等待时间
    private float curWaitting = 0;
	public int SendMsg(CSCltPkgBody msg, CS_CMD_TYPE CmdTypeID)
	{
		// Nothing is sent. The key is only queued, and 0 is returned in every case.
		CltCmds.Add(getCmdKey(msg, CmdTypeID));
		return 0;
	}
	public void GetPayInfo(ref TankPayInfo payInfo)
	{
		payInfo = new TankPayInfo();
	}


	public void SendCachedMessage()
	{ }

	public void SendLoginMsg()
	{
		// A null body is safe here because CS_CMD_LOGIN is not a switch case in getCmdKey, so msg
		// is never read.
		SendMsg(null, CS_CMD_TYPE.CS_CMD_LOGIN);
	}
	public void SetPartition(int partition)
	{ }

	public string GetLoginInfoUrl()
	{
		return string.Empty;
	}

	public void SendHeartBeat()
	{ }

	public void Disconnect()
	{ }

	public bool StartConnection(TalkerInitPara para)
	{
        return true;
	}

	//每一帧sys操作
	public override void SysUpdate()
	{
        // At 60 fps (deltaTime about 0.0167) this passes about every third frame. Resetting to 0
        // discards any overshoot.
        curWaitting += UnityEngine.Time.deltaTime;
        if (curWaitting < waitting)
        {
            return;
        }
        curWaitting = 0;

		// base.SysUpdate runs only on ticks that pass the throttle.
		base.SysUpdate();
		if(CltCmds.Count > 0)
		{
			if(versionData.ContainsKey(verKey))
			{
				Dictionary<int, List<CSSvrPkg>> commandData = versionData[verKey];
				if(commandData.ContainsKey(CltCmds[0]))
				{
					List<CSSvrPkg> svrPkgs = commandData[CltCmds[0]];
					foreach(CSSvrPkg svr in svrPkgs)
					{
						// Each package is dispatched under its header's command id with its body
						// as the event data.
						m_GameEventDispatcher.DispatchEvent((int)(svr.stHead.nCmd), svr.stBody);
					}

				}
				else
				{
					UnityEngine.Debug.LogWarning("cann't find cmd in backup svr pkgs, curverion cmdtype=" + CltCmds[0]);
				}

			}
			else
			{
				UnityEngine.Debug.LogWarning("cann't find version in backup svr pkgs, curverion key=" + verKey);
			}

			// The key is dropped even when nothing matched, so an unknown key cannot stall the
			// queue.
			CltCmds.RemoveAt(0);
		}
	}
	public override void SysInitial()
	{
		base.SysInitial();
		Load();
		// The system is enabled even if Load logged an error and left versionData empty.
		IsSysEnable = true;
	}

	public static uint getVerKey(uint vbase, uint vcur)
	{
		// For example, base 3 and current 12 give 300012. Distinct pairs give distinct keys while
		// vcur is below 100000.
		return vbase * 100000 + vcur;
	}

	public static int getCmdKey(CSCltPkgBody msg, CS_CMD_TYPE cmd)
	{
		int cmdType = (int)cmd;
		// Listed commands read their sub-operation from msg, so msg must be non-null for them; any
		// other command keeps its bare number. For example, command 5 with op 3 gives 50003.
		switch (cmd)
		{
			case CS_CMD_TYPE.CS_CMD_BATTLE:
				cmdType = (int)cmd * 10000 + msg.stBattle.chOp;
                break;
			case CS_CMD_TYPE.CS_CMD_SHOP:
				cmdType = (int)cmd * 10000 + msg.stShop.chOperation;
				break;
			case CS_CMD_TYPE.CS_CMD_MISC:
				cmdType = (int)cmd * 10000 + msg.stMisc.chOp;
				break;
			case CS_CMD_TYPE.CS_CMD_TOP_RANK:
				cmdType = (int)cmd * 10000 + msg.stTopRank.chOperation;
		  		break;
			case CS_CMD_TYPE.CS_CMD_TANKROLE_OP:
				cmdType = (int)cmd * 10000 + msg.stTankRole.chOp;
		   		break;
			case CS_CMD_TYPE.CS_CMD_TANKARM_OP:
				cmdType = (int)cmd * 10000 + msg.stTankArm.chOp;
		  		break;
			case CS_CMD_TYPE.CS_CMD_TASK:
				cmdType = (int)cmd * 10000 + msg.stTask.chOperation;
		   		break;
			case CS_CMD_TYPE.CS_CMD_SIGN_IN:
				cmdType = (int)cmd * 10000 + msg.stSignIn.chOperation;
		    	break;
				
			case CS_CMD_TYPE.CS_CMD_LOTTERY:
				cmdType = (int)cmd * 10000 + msg.stLottery.chOperation;
		    	break;
				
			case CS_CMD_TYPE.CS_CMD_FRIEND:
				cmdType = (int)cmd * 10000 + msg.stFriend.chOperation;
		  		break;
			case CS_CMD_TYPE.CS_CMD_RAIDER_OP:
				cmdType = (int)cmd * 10000 + msg.stRaider.chOp;
		   		break;
			case CS_CMD_TYPE.CS_CMD_PAY:
				cmdType = (int)cmd * 10000 + msg.stPay.chOp;
		   		break;
		}

		return cmdType;
	}

	//从文件载入服务器数据包
	private void Load()
	{
		try
		{

			//打开文件
			if (!File.Exists(path))
			{
				UnityEngine.Debug.LogError("cann't find  server pkgs file, path="+ path);
				return;
			}
			
			using (StreamReader sr = File.OpenText(path))
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// No DTD is allowed and no resolver is set, so the reader processes no DTDs and
				// fetches no external resources.
				settings.ProhibitDtd = true;
				settings.XmlResolver = null;
				XmlReader reader = XmlReader.Create(sr, settings);
			  	XmlSerializer xmlser = new XmlSerializer(typeof(List<InterVerStruct>));
				List<InterVerStruct> list = (List<InterVerStruct>)xmlser.Deserialize(reader);

				foreach (InterVerStruct item in list)
				{
					Dictionary<int, List<CSSvrPkg>> commandPkgs = new Dictionary<int, List<CSSvrPkg>>();
					// A repeated version merges into the existing map, and a repeated cmd replaces
					// the earlier package list.
					if(versionData.ContainsKey(item.ver))
					{
						commandPkgs = versionData[item.ver];
					}

					foreach(InterPkg pkg in item.interPkgs)
					{
						commandPkgs[pkg.cmd] = pkg.pkgs;
					}

					versionData[item.ver] = commandPkgs;
					

				}

				
				sr.Close();
			}
		}
		catch (Exception e)
		{
			// Only the message is logged. Versions added before the failure stay in versionData.
			UnityEngine.Debug.LogError(e.Message);
		}
	}
}
