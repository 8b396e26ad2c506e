/*
 * Shows where an item can be obtained. UpdateUI reads the item record, sets the name and item
 * cell, and parses the semicolon-separated stage IDs in its source description into mStages. It
 * then shows one way entry per stage and hides the rest. Awake publishes the instance in a static
 * field.
 */
using System.Collections.Generic;
using UnityEngine;

public class TankArmGetWayUI : MonoBehaviour
{
    public static TankArmGetWayUI instance;
    public UILabel nameLab;
    public GameObject itemObj;
    public List<GameObject> wayList = new List<GameObject>();

    /// <summary>
    /// Stage IDs from the last ParseArmSrc call, in source order.
    /// </summary>
    private List<int> mStages = new List<int>();

    void Awake()
    {
        instance = this;
    }

    void Start () 
    {
	}

    public void UpdateUI(int iArmID)
    {
        conf.ResItem armInfo = ResCtrlSystem.instance.resItemBag.GetRecord(iArmID);
        if(armInfo == null)
        {
            return;
        }

        // name label
        if(nameLab != null)
        {
            nameLab.text = Common.UTF8ByteToString(armInfo.szName);
        }

        // item cell
        if(itemObj != null)
        {
            CItemSystem.instance.SetItemCell(itemObj, iArmID);
        }

        //解析字段并显示到panel上
        ParseArmSrc(Common.ByteToString(armInfo.szSourceDesc)); 
        // For example, 2 stages and 4 way objects show the first two with UpdateItem(stage) and
        // hide the last two. Stages beyond wayList.Count are not shown.
        for (int i = 0; i < wayList.Count;++i )
        {
            if (i < mStages.Count)
            {
                wayList[i].SetActive(true);
                ArmGetWayItem item = wayList[i].GetComponent<ArmGetWayItem>();
                if (item != null)
                {
                    item.UpdateItem(mStages[i]);
                }
            }
            else
            {
                wayList[i].SetActive(false);
            }
        }
    }

    public void OnClickCloseBtn()
    {
        // 关闭装备获取途径界面
        GUIControl.instance.ShowGUI(GUIState.ARMGETWAY, false);
    }

    //解析文本字段
    void ParseArmSrc(string src)
    {
        // Cleared first, so a null or empty source leaves no stages and every way entry gets
        // hidden.
        mStages.Clear();

        if (src == null || src.Length == 0)
        {
            return;
        }
        char[] delim = { ';' };
        string[] fields = src.Split(delim);
        for (int i = 0; i < fields.Length; ++i)
        {
            // Every field must be an integer string. Convert.ToInt32 throws on anything else,
            // including the empty field left by a trailing ';'.
            mStages.Add(System.Convert.ToInt32(fields[i]));
        }
    }
}
