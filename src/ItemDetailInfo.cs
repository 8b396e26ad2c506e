/*
 * Builds the detail panel for one item. Setting itemID destroys the old lists, gathers tank and
 * source rows from config tables, then stacks up to three list prefabs vertically. Each list is
 * placed below the one above it by subtracting that list's background height, and TankInfoPos and
 * SrcInfoPos carry the running offsets. SetArm, SetTank and SetSource must run in that order,
 * because each writes the position that the next one reads.
 */
using System.Collections.Generic;
using UnityEngine;
using conf;
using System;
using cs;
using COMMON;
public class ItemDetailInfo : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so assigning 0 as the first id rebuilds nothing.
    /// </summary>
    private int _iItemID=0;
    private int _iItemType;


    private string pathListPrefab = "Prefabs/GUI/Items/ItemDetailList";
	private GameObject _ArmListUI;
	private GameObject _TankListUI;
	private GameObject _SrcListUI;

	public struct DetailInfo
	{
        public string name;
        public string icon;
        public string atlas;
        public bool bGetSrc;
	}

	/// <summary>
	/// The rows of each list are kept between items and cleared when new data is read.
	/// </summary>
	List<DetailInfo> _ArmInfo = new List<DetailInfo>();
	List<DetailInfo> _TankInfo = new List<DetailInfo>();
	List<DetailInfo> _SrcInfo = new List<DetailInfo>();

	/// <summary>
	/// The top of the first list in local units; both running positions reset to it.
	/// </summary>
	static Vector3 ListStartPos = new Vector3(0, 172, 0);
	private Vector3 TankInfoPos = ListStartPos;
	private Vector3 SrcInfoPos = ListStartPos;

	public int itemID
	{
		set
		{
			// Assigning the same id again skips the whole rebuild.
			if(value == _iItemID)
				return;

			_iItemID = value;

			ClearUI();

			GetTankArmFromTable();
			GetSrcFromTable();

			SetArm(); 
			SetTank();
			SetSource();
		}
	}
	
	void ClearUI()
	{
		// Unity destroys these objects at the end of the frame, so the old lists may still exist
		// during the current frame.
		GameObject.Destroy(_ArmListUI);
		GameObject.Destroy(_TankListUI);
		GameObject.Destroy(_SrcListUI);

		TankInfoPos = ListStartPos;
		SrcInfoPos = ListStartPos;
	}

	void GetTankArmFromTable()
	{
        conf.ResItem resItem = ResCtrlSystem.instance.resItemBag.GetRecord(_iItemID);
        if (resItem == null)
		{
			return;
		}

		_ArmInfo.Clear();
		_TankInfo.Clear();

		_iItemType = resItem.chItemType;

		if(_iItemType == (int)ResItemType.RES_ITEM_TYPE_ARMFRAG)
		{
			int TankArmSize = ResCtrlSystem.instance.resTankArmItem.GetCount();
			for(int i = 0; i < TankArmSize; ++i)
			{
			}
		}
		else if(_iItemType == (int)GameDataDef.ITEM_TYPE.ARM)
		{
            conf.ResTankArmItem resTankArm = ResCtrlSystem.instance.resTankArmItem.GetRecord(_iItemID);
            if (resTankArm == null)
			{
				return;
			}
            conf.ResTankRole resTank = ResCtrlSystem.instance.resTankRole.GetRecord(resTankArm.iTankRoleID);
            if (resTank != null)
			{
				DetailInfo temp;
				temp.name = Common.UTF8ByteToString(resTank.szName);
				temp.icon = Common.UTF8ByteToString(resTank.szTankPic);
                temp.atlas = "TankRoleAtlas";
                temp.bGetSrc = false;
				_TankInfo.Add(temp);
			}
		}
		else if(_iItemType == (int)GameDataDef.ITEM_TYPE.TANK_FRAG)
		{
			// The tank role id is the last two digits of the fragment id; for example, 30512 gives
			// 12.
			int tankType = _iItemID % 100;

            conf.ResTankRole resTank = ResCtrlSystem.instance.resTankRole.GetRecord(tankType);
            if (resTank != null)
			{
				DetailInfo temp;
				temp.name = Common.UTF8ByteToString(resTank.szName);
				temp.icon = Common.UTF8ByteToString(resTank.szTankPic);
                temp.atlas = "TankRoleAtlas";
                temp.bGetSrc = false;
				_TankInfo.Add(temp);
			}
		}
	}

	void GetSrcFromTable()
	{
        conf.ResItem resItem = ResCtrlSystem.instance.resItemBag.GetRecord(_iItemID);
        if (resItem == null)
		{
			return;
		}
		_SrcInfo.Clear();

		string strSrc = Common.UTF8ByteToString(resItem.szSourceDesc);
		if(strSrc == null || strSrc.Length == 0)
		{
			return;
		}

		// Sources are separated by semicolons, so "1001;1002" gives two rows, each flagged as a
		// source. A trailing semicolon adds a row with an empty name.
		string[] temp = strSrc.Split(';');
		foreach(string detail in temp)
		{
			DetailInfo info;
			info.name = detail;
			info.icon = "TankTypeIcon";
			info.atlas = "TankRoleAtlas";
            info.bGetSrc = true;
			_SrcInfo.Add(info);
		}

	}
	void SetArm()
	{
		int size = _ArmInfo.Count;
		if(size == 0)
		{
			// With no arm list, the tank list starts at the top.
			TankInfoPos = ListStartPos;
			return;
		}

        _ArmListUI = MapHelper.LoadResource(pathListPrefab, ListStartPos, this.transform);
		if(_ArmListUI == null)
		{
			return;
		}

		_ArmListUI.name = "ArmList";
		_ArmListUI.transform.localPosition = ListStartPos;
		_ArmListUI.transform.localScale = Vector3.one;

        ItemDetailList detailList = _ArmListUI.GetComponent<ItemDetailList>();
		detailList.SetData("可合成装备", _ArmInfo);

        // For example, a background 140 high moves the tank list start from y 172 to 32.
        TankInfoPos.y -= detailList.BackGround.height;
	}

	void SetTank()
	{
		int size = _TankInfo.Count;
		if(size == 0)
		{
			SrcInfoPos = ListStartPos;
			return;
		}
        
        _TankListUI = MapHelper.LoadResource(pathListPrefab, TankInfoPos, this.transform);
		if(_TankListUI == null)
		{
			return;
		}

		_TankListUI.name = "TankList";
		_TankListUI.transform.localPosition = TankInfoPos;
		_TankListUI.transform.localScale = Vector3.one;

        // Fragments list tanks they can compose into, and other items list tanks that can equip
        // them.
        string tankTitle = (_iItemType == (int)GameDataDef.ITEM_TYPE.TANK_FRAG) ? "可合成坦克" : "可装备坦克";

        ItemDetailList detailList = _TankListUI.GetComponent<ItemDetailList>();
        detailList.SetData(tankTitle, _TankInfo);
        // SrcInfoPos is derived from TankInfoPos, so the source list sits directly below the tank
        // list.
        SrcInfoPos.y = TankInfoPos.y - detailList.BackGround.height;
	}

	void SetSource()
	{
		int size = _SrcInfo.Count;
		if(size == 0)
		{
			return;
		}

        _SrcListUI = MapHelper.LoadResource(pathListPrefab, SrcInfoPos, this.transform);
		if(_SrcListUI == null)
		{
			return;
		}

		_SrcListUI.name = "SrcList";
		_SrcListUI.transform.localPosition = SrcInfoPos;
		_SrcListUI.transform.localScale = Vector3.one;

		string title = "获取途径";
        ItemDetailList detailList = _SrcListUI.GetComponent<ItemDetailList>();
        detailList.SetData(title, _SrcInfo);
	}
}
