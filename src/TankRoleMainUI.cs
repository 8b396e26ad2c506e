/*
 * Main tank role screen. It switches between the activated and unactivated panels for one selected
 * role and lets the player step left or right through every configured role. The ID list is built
 * once in Awake in config order, then re-sorted before each display so activated roles come first.
 * The selection is stored in CTankRoleSystem.CurSelectTankID, so reopening the screen returns to
 * the last viewed role. Role update and level-up messages redraw the screen while it is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using cs;
using System;
using conf;

/// <summary>
/// 伙伴界面
/// </summary>
public class TankRoleMainUI : MonoBehaviour
{
    public static TankRoleMainUI instance;

    // 已激活伙伴界面
	public TankRoleActivedPanel activedPanel;
    // 未激活伙伴界面
	public TankRoleUnActivePanel unActivePanel;
	
	// 当前选中伙伴在排序后的索引号
	private int m_CurSelectTankIndex;
    // 伙伴ID的列表
    private List<int> m_TankRoleIDList = new List<int>();
    // 资源系统
	private ResCtrlSystem m_ResSystem;
	// 伙伴系统
	private CTankRoleSystem m_TankRoleSystem;

    // 是否start完成
	private bool _started = false;

    void Awake()
    {
        instance = this;
		m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
		m_TankRoleSystem = CGameRoot.GetGameSystem<CTankRoleSystem>();
		_started = false;

		OnInitTankRoleIDList();
    }
	
	void OnDestroy()
	{
		instance = null;
	}

	void Start()
	{
		// The first OnEnable runs before Start while _started is still false, so the first display
		// happens only here. Later re-enables redraw the selection from OnEnable.
		_started = true;
		ShowSelectTankInfo();
    }

    void OnEnable()
    {
		Messenger.AddListener<int>("TankRoleUpdate", UpdateUI);
		Messenger.AddListener<int>("TankRoleLevelUp", UpdateUI);

		// 界面退出的时候，会不显示；所以需要重新显示一下
		if (_started)
		{
			ShowSelectTankInfo();
		}
    }

    void OnDisable()
    {
		Messenger.RemoveListener<int>("TankRoleUpdate", UpdateUI);
		Messenger.RemoveListener<int>("TankRoleLevelUp", UpdateUI);
    }

	private void ShowSelectTankInfo()
	{
		// 伙伴排序
		SortTankRoleIDList();

		// 获取当前选择的伙伴ID
		int selectTankID = m_TankRoleSystem.CurSelectTankID;
		// A stored selection of 0 falls back to the role currently set to fight.
		if (selectTankID == 0)
			selectTankID = m_TankRoleSystem.FightTankRoleID;
		
		// 获取当前伙伴在排序列表中的索引
		m_CurSelectTankIndex = GetTankRoleIDListIndex(selectTankID);

		UpdateUI(selectTankID);
	}

	public void UpdateUI(int iTankID)
	{
		if (activedPanel == null || unActivePanel == null)
			return;

		// Storing the ID here means that arrow clicks and message-driven updates also keep the
		// selection for the next time the screen opens.
		m_TankRoleSystem.CurSelectTankID = iTankID;
		
		// 获取伙伴数据库数据
		TankRoleDB tankRoleDB = m_TankRoleSystem.GetTankRoleInfoByID(iTankID);
		// A missing player record means the role isn't activated, so the unactivated panel is
		// shown instead.
		if (tankRoleDB == null)
		{
			activedPanel.gameObject.SetActive(false);
			unActivePanel.gameObject.SetActive(true);
			unActivePanel.UpdateUI(iTankID);
		}
		else
		{
			activedPanel.gameObject.SetActive(true);
			unActivePanel.gameObject.SetActive(false);
			activedPanel.UpdateUI(iTankID);
		}
	}

	public void OnTankArmUpdate(int iArmID)
	{
		conf.ResTankArmItem resTankArmItem = m_ResSystem.resTankArmItem.GetRecord(iArmID);
		if (resTankArmItem != null)
		{
			UpdateUI(resTankArmItem.iTankRoleID);
		}
	}

	//--------------------
	// 伙伴ID列表逻辑
	//--------------------
	// 初始化伙伴ID列表（无序的）
	private void OnInitTankRoleIDList()
	{
		m_TankRoleIDList.Clear();
		
		for (int i = 0; i < m_ResSystem.resTankRole.GetCount(); i++)
		{
			conf.ResTankRole item = m_ResSystem.resTankRole.GetRecordByIndex(i);
			if (item != null)
			{
				m_TankRoleIDList.Add(item.iID);
			}
		}
    }

    // 伙伴ID列表排序
	private void SortTankRoleIDList()
	{
		// Example: for roles 1, 2 and 3 with only role 3 activated, the sorted order is 3, 1, 2.
		m_TankRoleIDList.Sort(CompareByActive);
	}

    // 伙伴比较规则：已激活的在前，再按ID升序
	private static int CompareByActive(int a, int b)
	{
		TankRoleDB da = CTankRoleSystem.instance.GetTankRoleInfoByID(a);
		TankRoleDB db = CTankRoleSystem.instance.GetTankRoleInfoByID(b);

		if (da != null && db == null)
		{
			return -1;
		}
		else if (da == null && db != null)
		{
			return 1;
		}
		else if ((da == null && db == null) ||
		         (da != null && db != null))
		{
			if (a > b)
			{
				return 1;
			}
			else if (a < b)
			{
				return -1;
			}
		}

		return 0;
	}

    // 根据伙伴ID查找其所在列表的序列
	private int GetTankRoleIDListIndex(int iTankID)
	{
		for (int i = 0; i < m_TankRoleIDList.Count; i++)
		{
			if (m_TankRoleIDList[i] == iTankID)
				return i;
		}
		return -1;
	}

	// 显示左边的伙伴
	public void OnClickTankRoleLeftBtn()
	{
		// 如果此时已经是第一个了，那么就掉到最后一个去
		if (m_CurSelectTankIndex <= 0)
		{
			// Wraps to the last entry. An index of -1, from a selection that isn't in the list,
			// also lands here, while the right button moves it to 0.
			m_CurSelectTankIndex = m_TankRoleIDList.Count - 1;
		}
		else
		{
			m_CurSelectTankIndex--;
		}

		// 显示前一个伙伴信息
		UpdateUI(m_TankRoleIDList[m_CurSelectTankIndex]);
	}
	
	// 显示右边的伙伴
	public void OnClickTankRoleRightBtn()
	{
		// 如果此时已经是最后一个了，那么就跳到第一个去
		if (m_CurSelectTankIndex >= m_TankRoleIDList.Count - 1)
		{
			m_CurSelectTankIndex = 0;
		}
		else
		{
			m_CurSelectTankIndex++;
		}
		
		// 显示下一个伙伴信息
		UpdateUI(m_TankRoleIDList[m_CurSelectTankIndex]);
	}

	public void GotoFirstOne()
	{
		// Sets the stored selection to role ID 1, not to list index 0, then redisplays through the
		// normal selection path.
		m_TankRoleSystem.CurSelectTankID = 1;
		ShowSelectTankInfo();
	}
}
