/*
 * Shows one inventory record as a bag cell: icon, count, fragment badge, name, quality frame,
 * new-arrival marker and compose mark. Assigning Data only marks the cell dirty, and Update then
 * calls Refresh on the next frame. SetItemData calls Refresh at once. Refresh reads either the
 * game-score table or the item-bag table by iID, and calls Reset when there is no data, which
 * hides the whole game object. The compose mark is rechecked every fifth frame and forced at the
 * end of Refresh. Clicks can bubble to parent objects or open the get-way screen, and presses can
 * show an item tip.
 */
using cs;
using UnityEngine;

public class ItemCell : MonoBehaviour
{
	public UISprite Icon;
	public UILabel Number;
	public GameObject NumberGo;
    public UILabel Name;
	public GameObject Effect;
    public UISprite Fragment; ///< 碎片标志
    public UISprite QualityFrame;
    public GameObject newArrive;
    public GameObject ComposeMark;
    /// <summary>
    /// Reset deactivates the game object, so a cell reset in Awake stays hidden until something
    /// activates it again.
    /// </summary>
    [Tooltip("Awake的时候就Reset一把")]
    public bool ResetAtAwake = true;
    [Tooltip("Click事件是否往上冒泡")]
    public bool EventBubble = false;
    [Tooltip("点击打开获取途径界面")]
    public bool ClickShowGetWay = false;
    [Tooltip("显示物品Tip")]
    public bool ShowItemTip = false;

	/// <summary>
	/// Read by Refresh, SelectedCount, OnClick and the compose-mark check.
	/// </summary>
	ItemDB _data;
	bool _bShowName = false;
	bool _bShowEffect = false;

	int _selectedCount = 0;

    /// <summary>
    /// Set by the Data setter and consumed in Update, so a redraw happens on the next Update rather
    /// than at assignment.
    /// </summary>
    bool _dirty = false;

    public ItemDB Data
    {
        get
        {
            return _data;
        }
        set
        {
            // Assigning a value equal under == to the current one leaves _dirty alone, so no
            // redraw is scheduled.
            if(_data == value)
            {
                return;
            }
            _data = value;
            _dirty = true;
        }
    }

	public bool ShowName
	{
		// Only stored here; it takes effect on the next Refresh.
		set { _bShowName = value; }
	}

	public bool ShowEffect
	{
		set
		{
			// Read only in OnEnable, so it takes effect the next time the object becomes enabled.
			_bShowEffect = value;
		}
	}

	// 可用数量
	public int Count
	{
		get
		{
			// Reads wNum from the current data, so Data must be set before this is used.
			return _data.wNum;
		}
	}

	// 已选中数量
	public int SelectedCount
	{
		get
		{
			return _selectedCount;
		}
		set
		{
			// Without data, or with wNum below 1, the value is ignored and the label is left
			// untouched.
			if (_data == null || _data.wNum < 1)
                return; 
			
			// A value above wNum keeps the previous count, and a negative value is stored and then
			// clamped to 0. With wNum 5, setting 7 keeps the old count and setting -2 gives 0.
			if (value <= _data.wNum)
				_selectedCount = value;

			if (_selectedCount < 0)
				_selectedCount = 0;

			if (Number != null)
			{
				// Shows selected over available, for example "2/5".
				Number.text = _selectedCount.ToString() + "/" + _data.wNum.ToString();
				Number.enabled = true;

			}
			if (Fragment != null)
			{
				// Here the fragment sprite works as a selection marker, visible only while at
				// least one is selected.
				Fragment.gameObject.SetActive(_selectedCount > 0);
			}
		}
	}

    private void Awake()
    {
        if (ResetAtAwake)
        {
            Reset();
        }

        if (ShowItemTip)
        {
            // The press handler is registered only in Awake, so setting ShowItemTip later has no
            // effect.
            UIEventListener.Get(this.gameObject).onPress = OnPressAccItem;
        }
    }

	private void Update ()
    {
        if (_dirty)
        {
            Refresh();
            _dirty = false;
        }
        // Called every frame, but RefreshComposeMark only does its work on every fifth frame.
        RefreshComposeMark();
	}

	private void OnEnable()
	{
		if (Effect != null)
		{
			// Hidden first, so the effect is shown only when _bShowEffect was set before enabling.
			Effect.SetActive(false);
		}


		if (_bShowEffect)
		{
			if (Effect != null)
			{
				Effect.SetActive(true);
			}
		}
	}

	public void SetItemData(cs.ItemDB item, bool bShowName = false)
	{
        // Passing the current item returns early, so bShowName is not applied in that case.
        if(_data == item)
        {
            return;
        }
		_data = item;
		// Must be set before Refresh, which reads it when deciding whether to show the name.
		_bShowName = bShowName;
		Refresh();
	}

	public void SetSoldierExpCard(cs.ItemDB idb, conf.ResItem ri)
	{
		// The data is assigned directly without setting _dirty, and the icon and quality come from
		// the given record instead of a table lookup.
		_data = idb;
		_bShowName = false;
		_bShowEffect = false;
		if (Icon != null && ri != null)
		{
			string atlas = Common.ByteToString(ri.szIconAtlas);
			Icon.atlas = UIResPool.GetInstance().GetAtlas(atlas);
			Icon.spriteName = Common.ByteToString(ri.szIcon);
			Icon.enabled = true;
		}

        if (NumberGo != null)
        {
            NumberGo.SetActive(true);
        }

        if (QualityFrame != null && ri != null)
        {
            // The quality comes from the config record, unless arm attributes exist; then the arm
            // rank replaces it.
            int rank = ri.chQuality;
            if (_data.stItemSpecAttr != null && _data.stItemSpecAttr.stArmAttr != null)
            {
                rank = _data.stItemSpecAttr.stArmAttr.chRank;
            }
            QualityFrame.spriteName = CItemSystem.GetItemQualitySpriteName(rank);
        }

		// Goes through the SelectedCount setter, which writes a "0/wNum" label when wNum is at
		// least 1.
		SelectedCount = 0;
	}

	public void SetProgressNum(int existNum, int needNum)
	{

		if (Number == null)
			return;
        Number.gameObject.SetActive(true);

		Number.text = existNum + "/" + needNum;

		// Green once existNum reaches needNum; 3/5 shows red and 5/5 shows green.
		bool bReach = (existNum >= needNum);
		Number.color = bReach ? Color.green : Color.red;
	}

	public void Reset()
	{
		if (Icon != null)
		{
			Icon.atlas = null;
			Icon.spriteName = null;
			Icon.enabled = false;
		}

		if (Number != null)
		{
			Number.text = null;
			Number.enabled = false;
		}

		_data = null;
		// Clearing _dirty stops Update from redrawing the cell after it has been emptied.
		_dirty = false;
        gameObject.SetActive(false);

		_selectedCount = 0;
	}

    //返回碎片图标
    public static string GetItemFragIcon(conf.ResItem resItem)
    {
        // Arm, tank and arm-scroll fragments share one badge, raider material uses another, and
        // every other type gets an empty string, which Refresh treats as "hide the badge".
        if (resItem.chItemType == (int)conf.ResItemType.RES_ITEM_TYPE_ARMFRAG || resItem.chItemType == (int)conf.ResItemType.RES_ITEM_TYPE_TANKFRAG || resItem.chItemType == (int)conf.ResItemType.RES_ITEM_TYPE_ARM_SCROLLFRAG)
        {
            return "CM_icon_suip";
        }
        else if (resItem.chItemType == (int)conf.ResItemType.RES_ITEM_TYPE_RAIDERMATERIAL)
        {
            return "ICON_SoulStone";
        }
        return string.Empty;
    }

	public void Refresh()
	{
        if (_data == null)
        {
            Reset();
            return;
        }

        // Score loot uses its own table and the fixed "ItemGUI" atlas. The return below skips the
        // fragment badge, name, quality frame, new-arrival marker and compose mark.
        if (_data.chItemType == CItemSystem.LOOT_ITEM_TYPE_SCORE)
        {
            conf.ResGameScore resGameScore = ResCtrlSystem.instance.resGameScore.GetRecord(_data.iID);
            if (resGameScore == null)
            {
                // With no matching record, the widgets keep whatever they showed before.
                return;
            }
            if (Icon != null)
            {
                Icon.atlas = UIResPool.GetInstance().GetAtlas("ItemGUI");
                Icon.spriteName = Common.ByteToString(resGameScore.szIcon);
                Icon.enabled = true;
            }

            NumberGo.SetActive(true);

            if (_data.wNum > 1 && Number != null)
            {
                Number.text = _data.wNum.ToString();
                Number.enabled = true;
            }
            return;
        }

        conf.ResItem resItem = ResCtrlSystem.instance.resItemBag.GetRecord(_data.iID);
        if (resItem == null)
        {
            return;
        }

        if (Icon != null)
        {
            string atlas = Common.ByteToString(resItem.szIconAtlas);
            Icon.atlas = UIResPool.GetInstance().GetAtlas(atlas);
            Icon.spriteName = Common.ByteToString(resItem.szIcon);
            Icon.enabled = true;
        }

        //刷新碎片图标
        if (Fragment != null)
        {
            string FragIcon = GetItemFragIcon(resItem);
            if (FragIcon == string.Empty)
            {
                Fragment.gameObject.SetActive(false);
            }
            else
            {
                Fragment.gameObject.SetActive(true);
                Fragment.spriteName = FragIcon;
            }
        }

        if (NumberGo != null)
        {
            // NumberGo is hidden for a single item. The Number text is only written for counts
            // above 1, so with a count of 1 old text may remain inside the hidden container.
            NumberGo.SetActive(_data.wNum > 1);
        }

        if (_data.wNum > 1 && Number != null)
        {
            Number.text = _data.wNum.ToString();
            Number.enabled = true;
        }

        if (Name != null)
        {
            Name.gameObject.SetActive(_bShowName);
            if (_bShowName)
            {
                Name.text = Common.UTF8ByteToString(resItem.szName);
            }
        }

        if (QualityFrame != null)
        {
            int rank = resItem.chQuality;
            if (_data.stItemSpecAttr != null && _data.stItemSpecAttr.stArmAttr != null)
            {
                rank = _data.stItemSpecAttr.stArmAttr.chRank;
            }
            QualityFrame.spriteName = CItemSystem.GetItemQualitySpriteName(rank);
        }

        if (newArrive != null)
        {
            // Data returns _data, which is non-null at this point.
            bool bNewArrive = CItemSystem.instance.IsItemNewArrive(Data.iID);
            newArrive.SetActive( bNewArrive );
        }

        // Forcing skips the five-frame throttle so the mark matches the new data at once.
        RefreshComposeMark(true);
	}

	void OnClick()
	{

        if (EventBubble)
        {
            // The message bubbles before the get-way check, so parent objects get it even when the
            // screen opens.
            SendMessageUpwards("OnClickItemCell", this.gameObject,SendMessageOptions.DontRequireReceiver);
        }

		if (ClickShowGetWay && _data != null)
        {
            conf.ResItemComposeConf resItemComposeConfInfo = ResCtrlSystem.instance.resItemComposeConf.GetRecord(_data.iID);
            // Items that have a compose recipe do not open the get-way screen.
            if (resItemComposeConfInfo != null)
            {
                return;
            }
            GUIControl.instance.ShowGUI(GUIState.ARMGETWAY, true);
            TankArmGetWayUI.instance.UpdateUI(_data.iID);
        }

	}

	public void OnClickFragment()
	{
		if (EventBubble)
		{
            SendMessageUpwards("OnClickItemCorner", this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

    public void OnPressAccItem(GameObject accItem, bool State)
    {
        // A release hides the tip without checking accItem; only a press goes on to show it.
        if (!State)
        {
            GUIControl.instance.HideItemTip();
            return;
        }

        if (accItem == null)
        {
            return;
        }

        ItemCell itemCell = accItem.GetComponent<ItemCell>();
        if (itemCell == null)
        {
            return;
        }

        // The tip is for the pressed object's own ItemCell data, with 80 as the distance argument.
        GUIControl.instance.ShowItemTip(itemCell.Data, accItem, 80f);
    }

    private void RefreshComposeMark(bool bForce=false)
    {
        if (ComposeMark == null)
        {
            return;
        }

        // Unless forced, only frames whose count is divisible by 5 continue; frame 100 runs, and
        // frames 101 to 104 return here.
        if (!bForce && Time.frameCount % 5 != 0)
        {
            return;
        }
        // Hidden first so that every early return below leaves the mark off.
        ComposeMark.SetActive(false);

        if (_data == null)
        {
            return;
        }

        // Only items the player owns none of can get the mark.
        int itemCount = CItemSystem.instance.GetItemCount(_data.iID);
        if (itemCount > 0)
        {
            return;
        }

        conf.ResItemComposeConf resItemComposeConfInfo = ResCtrlSystem.instance.resItemComposeConf.GetRecord(_data.iID);
        if (resItemComposeConfInfo == null)
        {
            return;
        }

        bool bCanCompose = true;
        // Every material must reach its required count, and the first shortfall stops the loop. An
        // empty material list leaves bCanCompose true.
        for (int i = 0; i < resItemComposeConfInfo.astMaterials.Length; i++)
        {
            var material = resItemComposeConfInfo.astMaterials[i];
            int itemMatCount = CItemSystem.instance.GetItemCount(material.iItemID);
            if (itemMatCount < material.iCount)
            {
                bCanCompose = false;
                break;
            }
        }

        ComposeMark.SetActive(bCanCompose);
    }
    
}
