/*
 * Builds and maintains the mailbox list and routes clicks to the reading pane. UpdateMailList runs
 * on enable and on the UpdateMailList message. It destroys the old cells, orders mails
 * unread-first, creates one cell per system mail keyed by mail index in _mailGoDic, and refreshes
 * the count labels. ReadMail opens a mail in the reading pane and, for an unread mail with no
 * attachments, asks the server to mark it read. Server replies arrive through the DelMail and
 * ReadMail messages; their handlers remove or update cells in place and decrement _iUnReadCount.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using cs;

public class MailUI : MonoBehaviour
{
	public UIScrollView mailScrollView;
	public UIGrid mailGrid;
	public UILabel unReadCount;
	public UILabel mailCount;

	public MailReadPanel mailReadPanel;
	public GameObject emptyContentGo;

	public GameObject mailListGo;
	public GameObject emptyMailListGo;

	/// <summary>
	/// Counted while the list is built, then decremented on read and fetch replies; the label shows
	/// it directly.
	/// </summary>
	private int _iUnReadCount;
	/// <summary>
	/// The cell last opened; clicking it again does not reload the pane.
	/// </summary>
	private MailCell curSelectMail = null;

	/// <summary>
	/// When true, the list is built from GetTestData instead of the player's mail dictionary.
	/// </summary>
	public bool Test = true;

	/// <summary>
	/// Maps mail index to list cell; the reply handlers use it to find cells and ClearList uses it
	/// to destroy them.
	/// </summary>
	private Dictionary<int, GameObject> _mailGoDic = new Dictionary<int, GameObject>();

	void Start ()
	{
		// The DelMail handler also receives whether the mail had attachments, which decides
		// between the loot screen and a plain notice.
		Messenger.AddListener<CSMailS, bool>("DelMail", OnDelMail);
		Messenger.AddListener<CSMailS>("ReadMail", OnReadMail);
		Messenger.AddListener("UpdateMailList", UpdateMailList);

	}

	void OnEnable()
	{
		// Each enable rebuilds the list and puts the placeholder back in the reading pane until a
		// mail is clicked.
		UpdateMailList();
		ShowEmptyContent(true);
	}

    void ShowEmptyContent(bool bShow)
    {
		// Placeholder and reading pane are toggled opposite each other; if either is unassigned,
		// nothing changes.
		if (null == emptyContentGo || null == mailReadPanel)
		{
			return;
		}
		
		emptyContentGo.SetActive(bShow);
		mailReadPanel.gameObject.SetActive(! bShow);
    }

	void ShowEmptyMailList(bool bShow)
	{
		if (null == emptyMailListGo || null == mailListGo)
		{
			return;
		}

		emptyMailListGo.SetActive(bShow);
		mailListGo.SetActive(! bShow);
	}

    void ClearList()
	{
		foreach(GameObject go in _mailGoDic.Values) 
		{
			DestroyImmediate(go);
		}
		_mailGoDic.Clear();
	}

    /// <summary>
    /// Builds three sample system mails that cover all three reading-pane layouts: one with a
    /// single AP attachment, one with AP, diamond, XP and four item attachments, and one with none.
    /// </summary>
    private Dictionary<System.Int16, CSMail> GetTestData()
    {
		Dictionary<System.Int16, CSMail> _testMailDic = new Dictionary<System.Int16, CSMail>();

        CSMail csMail = new CSMail();
		csMail.stMailData.stData.stMail = new OffMsgMail();
		csMail.nMailIndex = 0;
		csMail.stMailData.nType = 1;
		csMail.stMailData.tCreateTime = 10000000;
		csMail.stMailData.stData.stMail.ullSrcGID = 0;
		string title = "来自坦克的问候信";
		string content = "欢迎来到坦克世界，致敬Mira，她是坦克世界的构造者，架构师，造物者1111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
		csMail.stMailData.stData.stMail.szTitle = System.Text.Encoding.UTF8.GetBytes(title);
		csMail.stMailData.stData.stMail.szContent = System.Text.Encoding.UTF8.GetBytes(content);
		csMail.stMailData.stData.stMail.stAccData.chNum = 1;
		csMail.stMailData.stData.stMail.stAccData.astData[0].chType = 1;
		csMail.stMailData.stData.stMail.stAccData.astData[0].stData.iAp = 10;
		_testMailDic.Add(csMail.nMailIndex, csMail);

		csMail = new CSMail();
		csMail.stMailData.stData.stMail = new OffMsgMail();
		csMail.nMailIndex = 1;
		csMail.stMailData.nType = 1;
		csMail.stMailData.tCreateTime = 11000000;
		csMail.stMailData.stData.stMail.ullSrcGID = 0;
		title = "恭喜你中奖了！";
		content = "幸运女神Mira降临！你参与坦克抽奖，得到邻座一个吻。快去kiss TA吧~~";
		csMail.stMailData.stData.stMail.szTitle = System.Text.Encoding.UTF8.GetBytes(title);
		csMail.stMailData.stData.stMail.szContent = System.Text.Encoding.UTF8.GetBytes(content);
		csMail.stMailData.stData.stMail.stAccData.chNum = 7;
		csMail.stMailData.stData.stMail.stAccData.astData[0].chType = 1;
		csMail.stMailData.stData.stMail.stAccData.astData[0].stData.iAp = 10;
		csMail.stMailData.stData.stMail.stAccData.astData[1].chType = 3;
		csMail.stMailData.stData.stMail.stAccData.astData[1].stData.iDiamond = 100;
		csMail.stMailData.stData.stMail.stAccData.astData[2].chType = 4;
		csMail.stMailData.stData.stMail.stAccData.astData[2].stData.iXp = 1000;

		csMail.stMailData.stData.stMail.stAccData.astData[3].chType = 5;
		csMail.stMailData.stData.stMail.stAccData.astData[3].stData.stItem = new MailItemInfo();
		csMail.stMailData.stData.stMail.stAccData.astData[3].stData.stItem.iID = 1001;
		csMail.stMailData.stData.stMail.stAccData.astData[3].stData.stItem.iNum = 5;

		csMail.stMailData.stData.stMail.stAccData.astData[4].chType = 5;
		csMail.stMailData.stData.stMail.stAccData.astData[4].stData.stItem = new MailItemInfo();
		csMail.stMailData.stData.stMail.stAccData.astData[4].stData.stItem.iID = 3013;
		csMail.stMailData.stData.stMail.stAccData.astData[4].stData.stItem.iNum = 1;

		csMail.stMailData.stData.stMail.stAccData.astData[5].chType = 5;
		csMail.stMailData.stData.stMail.stAccData.astData[5].stData.stItem = new MailItemInfo();
		csMail.stMailData.stData.stMail.stAccData.astData[5].stData.stItem.iID = 4005;
		csMail.stMailData.stData.stMail.stAccData.astData[5].stData.stItem.iNum = 2;

		csMail.stMailData.stData.stMail.stAccData.astData[6].chType = 5;
		csMail.stMailData.stData.stMail.stAccData.astData[6].stData.stItem = new MailItemInfo();
		csMail.stMailData.stData.stMail.stAccData.astData[6].stData.stItem.iID = 6006;
		csMail.stMailData.stData.stMail.stAccData.astData[6].stData.stItem.iNum = 5;
		_testMailDic.Add(csMail.nMailIndex, csMail);

		csMail = new CSMail();
		csMail.stMailData.stData.stMail = new OffMsgMail();
		csMail.nMailIndex = 2;
		csMail.stMailData.nType = 1;
		csMail.stMailData.tCreateTime = 12000000;
		csMail.stMailData.stData.stMail.ullSrcGID = 0;
		title = "男神力宏";
		content = "不要拖泥又带水，不要懒惰又浪费！我的梦不是未来，就是现在！";
		csMail.stMailData.stData.stMail.szTitle = System.Text.Encoding.UTF8.GetBytes(title);
		csMail.stMailData.stData.stMail.szContent = System.Text.Encoding.UTF8.GetBytes(content);
		csMail.stMailData.stData.stMail.stAccData.chNum = 0;
		_testMailDic.Add(csMail.nMailIndex, csMail);

		return _testMailDic;
    }

	/// <summary>
	/// Unread means dwReadTime is 0. Unread mails come first, newest creation time first; read
	/// mails follow in ascending read time. For example, unread mails created at 10 and 12 plus a
	/// mail read at 5 give 12, 10, then the read one.
	/// </summary>
	private List<CSMail> OrderMailList(Dictionary<System.Int16, CSMail> OffMsgDic)
	{
		List<CSMail> listUnRead = new List<CSMail>();
		List<CSMail> listRead = new List<CSMail>();
		foreach(CSMail mail in OffMsgDic.Values)
		{
			if (0 == mail.stMailData.dwReadTime)
			{
				listUnRead.Add(mail);
			}
			else
			{
				listRead.Add(mail);
			}
		}
        listUnRead = listUnRead.OrderByDescending(o => o.stMailData.tCreateTime).ToList();
		listRead = listRead.OrderBy(o => o.stMailData.dwReadTime).ToList();

		List<CSMail> listOrdered= new List<CSMail>(listUnRead.Count + listRead.Count);
		listOrdered.AddRange(listUnRead);
		listOrdered.AddRange(listRead);
		return listOrdered;
	}

    void UpdateMailList()
    {      
        // Old cells are destroyed before rebuilding, so no cell from the previous list remains.
        mailScrollView.ResetPosition();
        ClearList();

        //用于调试
		System.Collections.Generic.List<cs.CSMail> sortedList = null;

		if (Test)
		{
			sortedList = OrderMailList(GetTestData());
		}
		else
		{
			sortedList = OrderMailList(CPlayerSystem.instance.SysMailDic);
		}

		int cnt = sortedList.Count;
		// With no mails, the empty-list view replaces the list and the counters are left as they
		// were.
		ShowEmptyMailList(0 == cnt);

		if (0 == cnt)
		{
			return;	
		}

		_iUnReadCount = 0;
        for (int i = 0; i < cnt; i++)
        {
			CSMail csMail = sortedList[i];
			//类型  1 是来自系统的邮件 
			if (csMail.stMailData.nType != 1)
			{
				// Only type 1 mails get a cell; others are skipped without affecting the unread
				// count.
				continue;
			}
			string prefabPath = "Prefabs/GUI/MailItem";
			GameObject mailItem = (GameObject)Instantiate(Resources.Load(prefabPath));
			if (null == mailItem)
			{
				// If instantiation fails, the loop stops and the count labels and grid reposition
				// are skipped.
				return;
			}
			if (0 == csMail.stMailData.dwReadTime)
			{
				++_iUnReadCount;
			}
			// Dictionary.Add throws if two mails share an nMailIndex.
			_mailGoDic.Add(csMail.nMailIndex, mailItem);
			mailItem.name = "Mail" + csMail.nMailIndex;//要作排序标记
			mailItem.transform.parent = mailGrid.transform;
			mailItem.transform.localPosition = Vector3.zero;
			mailItem.transform.localScale = Vector3.one;
			MailCell mailCell = mailItem.GetComponent<MailCell>();
			if (mailCell != null)
			{
				mailCell.SetData(csMail.nMailIndex, csMail.stMailData);
			}
            UIToggle itemToggle = mailItem.GetComponent<UIToggle>();
            if (itemToggle != null)
            {
				itemToggle.groupStop = i;
            }
			UIEventListener.Get(mailCell.gameObject).onClick = ReadMail;
        }

		// The mail count is shown against a fixed 99.
		mailCount.text = cnt.ToString() + "/99";
		unReadCount.text = "未读: " + _iUnReadCount.ToString();
		mailGrid.GetComponent<UIGrid>().Reposition();
	}

	//阅读邮件
	public void ReadMail(GameObject MailItemObj)
	{
		if (null == mailReadPanel)
		{
			return;
		}
		ShowEmptyContent(false);
		// The placeholder is hidden before the same-cell check, so clicking the open mail again
		// keeps the pane visible without reloading it.
		MailCell mailCell = MailItemObj.GetComponent<MailCell>();
		if (null == mailCell || mailCell == curSelectMail)
		{
			return;	
		}
		mailReadPanel.SetData(mailCell.mailIndex, mailCell.mailData);  //阅读邮件 
		// Selection moves to the new cell and the previous one is deselected.
		mailCell.IsSelected = true;
		if (curSelectMail != null)
		{
			curSelectMail.IsSelected = false;
		}
		curSelectMail = mailCell;
		
		// The read request is sent only for an unread mail without attachments; a mail with
		// attachments sends nothing here.
		if (mailCell.mailData.dwReadTime > 0 || mailCell.mailData.stData.stMail.stAccData.chNum > 0)
		{
			return;
		}

		// The cell is marked read locally before the server replies; OnReadMail later decrements
		// the unread count and stores the read time.
		mailCell.IsRead = true;
        // 发送消息
		INetworkSystem ins = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;

		CSCltPkgBody cspb = new CSCltPkgBody();
		cspb.construct((long)CS_CMD_TYPE.CS_CMD_MAIL);
		cspb.stMail.chOperation = (sbyte)MAIL_CMD_GROUP.MAIL_CMD_READ; // 阅读的消息
		cspb.stMail.stData.nReadMailIndex = mailCell.mailIndex; // 邮件ID
		ins.SendMsg(cspb, CS_CMD_TYPE.CS_CMD_MAIL);
	}

	public void OnDelMail(CSMailS csMailS, bool hasAcc)
	{
        // nEno 0 means success; any other value shows the error code in a notice.
        if (csMailS.nEno == 0)
        {
            // A missing index skips the cell removal, but the notices below still run.
            if (_mailGoDic.ContainsKey(csMailS.stData.nDelMailIndex))
            {
                DestroyImmediate(_mailGoDic[csMailS.stData.nDelMailIndex]);
                _mailGoDic.Remove(csMailS.stData.nDelMailIndex);
				if (mailGrid != null)
				{
					mailGrid.GetComponent<UIGrid>().Reposition();
				}
				if (mailCount != null)
				{
					mailCount.text =  _mailGoDic.Keys.Count + "/99";
				}
			}

			// hasAcc selects the fetch-attachment outcome: the unread label drops by one and the
			// loot screen opens; otherwise a numbered notice appears.
			if (hasAcc)
			{
				Debug.Log("提取邮件附件成功");
				if (unReadCount != null)
				{
					unReadCount.text = "未读: " + (--_iUnReadCount);
				}
				GUIControl.instance.ShowGUI(GUIState.LOOTSINGLE, true);
			}
			else
			{
				SysNotice.instance.AddNotice(1002);
			}

			// With mails left, the pane returns to the placeholder; with none, the empty-list view
			// is shown.
			if (_mailGoDic.Keys.Count > 0)
			{
				ShowEmptyContent(true);
			}
			else
			{
				ShowEmptyMailList(true);
			}
        }
        else
        {
            SysNotice.instance.AddNotice("删除邮件失败, err="+csMailS.nEno);
        }
     }

    public void OnReadMail(CSMailS csMailS)
    {
		if(csMailS.nEno == 0)
		{
			// Only a mail that still has a cell lowers the unread count and gets its read time;
			// failed replies are ignored.
			if (_mailGoDic.ContainsKey(csMailS.stData.stMailRead.nMailIndex))
			{
				unReadCount.text = "未读: " + (--_iUnReadCount);
				MailCell mailCell = _mailGoDic[csMailS.stData.stMailRead.nMailIndex].GetComponent<MailCell>();
				if (mailCell != null)
				{
					mailCell.UpdateReadTime(csMailS.stData.stMailRead.dwReadTime);
				}
			}
		}
    }
}
