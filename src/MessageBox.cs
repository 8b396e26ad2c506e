/*
 * Offers static calls that show one shared message-box dialog driven by MessageBoxUI. Instance
 * finds the dialog by the "MessageBox" tag or instantiates its prefab under the UI camera. Each
 * ShowBox overload activates it, assigns both button callbacks (null for any that are not given,
 * so handlers from an earlier box never carry over) and calls MessageBoxUI.Show with a box type.
 * MessageBoxUI calls HideBox itself on any button click. The soldier upgrade prompts work
 * differently: each call creates its own confirm panel filled with costs from config, and
 * MessageBoxUI destroys it when clicked.
 */
using cs;
using UnityEngine;

public class MessageBox
{
    private MessageBox()
    {
    }

    private static GameObject instance = null;


    #region 弹出对话框

    public static GameObject Instance
    {
        get
        {
            // Unity's bool test also catches a destroyed dialog, which is then searched for again
            // or recreated.
            if (!instance)
            {
                instance = GameObject.FindGameObjectWithTag("MessageBox");
                if (instance == null)
                {

                    GameObject messageBox = null;
                    Camera guiCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
                    // Without a UI-layer camera nothing is created, Instance stays null, and every
                    // ShowBox call becomes a no-op.
                    if (guiCamera != null)
                    {
                        messageBox = Object.Instantiate(Resources.Load("Prefabs/GUI/MessageBox")) as GameObject;
                        messageBox.transform.parent = guiCamera.transform;
                        messageBox.transform.localPosition = Vector3.zero;
                        messageBox.transform.localScale = Vector3.one;
                    }
                    instance = messageBox;
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Shows an OK box with the system notice text for this ID, decoded from UTF-8. An unknown ID
    /// shows a placeholder title with the ID itself as the content.
    /// </summary>
    public static void ShowBox(int iSysNoticeID)
    {
        if (Instance)
        {
            Instance.SetActive(true);
            MessageBoxUI messageBox = Instance.GetComponent<MessageBoxUI>();
            messageBox.onCancelClickCallBack = null;
            messageBox.onConfirmClickCallBack = null;
            ResCtrlSystem resCtrlSys = CGameRoot.GetGameSystem<ResCtrlSystem>();
            conf.ResSysNoticeDesc resSysNoticeDes = resCtrlSys.resSysNotice.GetRecord(iSysNoticeID);
            string message = resSysNoticeDes != null ? System.Text.Encoding.UTF8.GetString(resSysNoticeDes.szContent) : string.Empty;
            if (resSysNoticeDes != null)
            {
                messageBox.Show("系统提示", message, MessageBoxType.OK_BOX);
            }
            else
            {
                messageBox.Show("找不到对应提示码，请策划配表", "" + iSysNoticeID, MessageBoxType.OK_BOX);
            }
        }
    }

    /// <summary>
    /// Plain OK box; both callbacks are cleared, so clicking only hides the box.
    /// </summary>
    public static void ShowBox(string title, string content)
    {
        if (Instance)
        {
            Instance.SetActive(true);
            MessageBoxUI messageBox = Instance.GetComponent<MessageBoxUI>();
            messageBox.onCancelClickCallBack = null;
            messageBox.onConfirmClickCallBack = null;
            messageBox.Show(title, content, MessageBoxType.OK_BOX);
        }
    }

    /// <summary>
    /// One confirm callback with a selectable box type. Cancel has no callback here, so in a
    /// confirm-cancel box cancel just hides it.
    /// </summary>
    public static void ShowBox(string title, string content, UIEventListener.VoidDelegate OKCallBack,
        MessageBoxType msgType = MessageBoxType.OK_BOX, string strConfirm = "确定", string strCancel = "取消")
    {
        if (Instance)
        {
            Instance.SetActive(true);
            MessageBoxUI messageBox = Instance.GetComponent<MessageBoxUI>();
            messageBox.onCancelClickCallBack = null;
            messageBox.onConfirmClickCallBack = OKCallBack;
            messageBox.Show(title, content, msgType, strConfirm, strCancel);
        }
    }

    /// <summary>
    /// Confirm-cancel box with a callback on each button and the default button labels.
    /// </summary>
    public static void ShowBox(string title, string content, UIEventListener.VoidDelegate ConfirmCallBack,
        UIEventListener.VoidDelegate CancelCallBack)
    {
        if (Instance)
        {
            Instance.SetActive(true);
            MessageBoxUI messageBox = Instance.GetComponent<MessageBoxUI>();
            messageBox.onCancelClickCallBack = CancelCallBack;
            messageBox.onConfirmClickCallBack = ConfirmCallBack;
            messageBox.Show(title, content, MessageBoxType.CONFIRM_CANCEL_BOX);
        }
    }

    /// <summary>
    /// Same as the previous overload, but with custom labels on both buttons.
    /// </summary>
    public static void ShowBox(string title, string content, string strConfirm, string strCancel,
        UIEventListener.VoidDelegate ConfirmCallBack, UIEventListener.VoidDelegate CancelCallBack)
    {
        if (Instance)
        {
            Instance.SetActive(true);
            MessageBoxUI messageBox = Instance.GetComponent<MessageBoxUI>();
            messageBox.onCancelClickCallBack = CancelCallBack;
            messageBox.onConfirmClickCallBack = ConfirmCallBack;
            messageBox.Show(title, content, MessageBoxType.CONFIRM_CANCEL_BOX, strConfirm, strCancel);
        }
    }

    public static void HideBox()
    {
        if (Instance)
        {
            Instance.SetActive(false);
        }
    }

    #endregion


    #region 按钮弹窗

    /// <summary>
    /// Cancel callback is reset here, so a cancel handler left by an earlier ShowBox call does
    /// not run when this prompt is cancelled.
    /// </summary>
    public static void ShowRechargeGuide(string content = "钻石不足，是否充值?", string strConfirm = "充值")
    {
        if (Instance)
        {
            Instance.SetActive(true);
            MessageBoxUI messageBox = Instance.GetComponent<MessageBoxUI>();
            // 设置充值对话窗口的回调函数
            messageBox.onCancelClickCallBack = null;
            // Confirming opens the recharge screen through ShowRechargePanel.
            messageBox.onConfirmClickCallBack = ShowRechargePanel;
            messageBox.Show("", content, MessageBoxType.CONFIRM_CANCEL_BOX, strConfirm, "取消");
        }
    }

    static void ShowRechargePanel(GameObject go)
    {
        // During a fight, the recharge panel opens in the battle GUI; otherwise it opens in the
        // main GUI.
        if (PointsSystem.instance.IsInFight())
        {
            BattleGUIControl.instance.ShowGUI(BattleGUIState.VIPRECHARGE);
        }
        else
        {
            GUIControl.instance.ShowGUI(GUIState.VIPRECHARGE, true);
        }
    }

    #endregion

    /// <summary>
    /// Upgrade-star confirmation for a soldier. It returns silently when the soldier or its
    /// star-cost config is missing.
    /// </summary>
    public static void ShowSoldierUpStar(SoldierData sd, UIEventListener.VoidDelegate ConfirmCallBack)
    {
        if (sd == null)
        {
            return;
        }
        ResCtrlSystem resCtrlSys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        conf.ResRaiderStarUpConf starupconf = resCtrlSys.resRaiderStarCost.GetRecord(sd.id);
        if (starupconf == null)
        {
            return;
        }
        // A new panel is created on every call, separate from the shared Instance. MessageBoxUI
        // destroys it on any click because its type is SOLDIER_UP_STAR.
        GameObject messageBox = Object.Instantiate(Resources.Load("Prefabs/GUI/Soldier/Panel - UpgradeConfirm")) as GameObject;
        Camera tipCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
        // Without a UI camera, the panel keeps the prefab's own transform and parent.
        if (tipCamera != null)
        {
            messageBox.transform.parent = tipCamera.transform;
            messageBox.transform.localPosition = Vector3.zero;
            messageBox.transform.localScale = Vector3.one;
        }
        MessageBoxUI mbBox = messageBox.GetComponent<MessageBoxUI>();
        mbBox.onCancelClickCallBack = null;
        mbBox.onConfirmClickCallBack = ConfirmCallBack;

        // The cost row is chosen by the soldier's current star value used as the index; for
        // example, star 2 reads astStarUpCost[2].
        conf.ResRaiderAttrUp item = starupconf.astStarUpCost[(int)sd.star];
        Transform findChild = null;

        // 金钱数量
        findChild = messageBox.transform.FindChild("Label Money");
        if (findChild != null)
        {
            findChild.GetComponent<UILabel>().text = "" + item.iGoldenCost;
        }
        // 碎片或者材料
        findChild = messageBox.transform.FindChild("Label Piece");
        if (findChild != null)
        {
            string itemName = string.Empty;
            conf.ResItem confItem = resCtrlSys.resItemBag.GetRecord(item.iObjID);
            if (confItem != null)
            {
                itemName = Common.UTF8ByteToString(confItem.szName);
            }
            // Shown as name, space, asterisk, count; for example, a material named X with iObjCost
            // 20 reads "X *20". An unknown item shows only " *20".
            findChild.GetComponent<UILabel>().text = itemName + " *" + "" + item.iObjCost;
        }
        mbBox.Show("星级进化", "进化" + sd.name, MessageBoxType.SOLDIER_UP_STAR);
    }

    /// <summary>
    /// Same flow as the star version, but it reads the rank-cost config and shows a
    /// SOLDIER_UP_QUALITY panel.
    /// </summary>
    public static void ShowSoldierUpQuality(SoldierData sd, UIEventListener.VoidDelegate ConfirmCallBack)
    {
        if (sd == null)
        {
            return;
        }
        ResCtrlSystem resCtrlSys = CGameRoot.GetGameSystem<ResCtrlSystem>();
        conf.ResRaiderRankUpConf rankUpConf = resCtrlSys.resRaiderRankCost.GetRecord(sd.id);
        if (rankUpConf == null)
        {
            return;
        }
        GameObject messageBox = Object.Instantiate(Resources.Load("Prefabs/GUI/Soldier/Panel - UpgradeConfirm")) as GameObject;
        Camera tipCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
        if (tipCamera != null)
        {
            messageBox.transform.parent = tipCamera.transform;
            messageBox.transform.localPosition = Vector3.zero;
            messageBox.transform.localScale = Vector3.one;
        }
        MessageBoxUI mbBox = messageBox.GetComponent<MessageBoxUI>();
        mbBox.onCancelClickCallBack = null;
        mbBox.onConfirmClickCallBack = ConfirmCallBack;

        // The cost row is indexed by the soldier's current quality value.
        conf.ResRaiderAttrUp item = rankUpConf.astRankUpCost[(int)sd.quality];
        Transform findChild = null;

        // 金钱
        findChild = messageBox.transform.FindChild("Label Money");
        if (findChild != null)
        {
            findChild.GetComponent<UILabel>().text = "" + item.iGoldenCost;
        }
        // 碎片或者材料
        findChild = messageBox.transform.FindChild("Label Piece");
        if (findChild != null)
        {
            string itemName = string.Empty;
            conf.ResItem confItem = resCtrlSys.resItemBag.GetRecord(item.iObjID);
            if (confItem != null)
            {
                itemName = Common.UTF8ByteToString(confItem.szName);
            }
            findChild.GetComponent<UILabel>().text = itemName + " *" + "" + item.iObjCost;
        }
        mbBox.Show("品阶进化", "进化" + sd.name, MessageBoxType.SOLDIER_UP_QUALITY);

    }

}
