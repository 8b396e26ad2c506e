/*
 * Runs the message-box dialog. Start hooks all three buttons to one click handler. Show writes the
 * texts and uses the box type to pick which buttons appear and where confirm sits. On a click, the
 * handler first closes the box and then calls the confirm or cancel callback matching the clicked
 * button. The callback fields are set by MessageBox just before each Show.
 */
using cs;
using UnityEngine;

public class MessageBoxUI : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UILabel confirmLabel;
    public UILabel cancelLabel;
    public GameObject ConfirmButtom;
    public GameObject CancelButtom;
    public GameObject BuyItemButtom;

    public UIEventListener.VoidDelegate onConfirmClickCallBack; // 确定按钮回调
    public UIEventListener.VoidDelegate onCancelClickCallBack;  // 取消按钮回调

    /// <summary>
    /// Remembered from Show so the click handler knows whether to destroy this object or only hide
    /// the shared box.
    /// </summary>
    private MessageBoxType _type;

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        // Start runs only on the first activation, so the handlers are attached once for the
        // object's lifetime, even across repeated Show calls.
        UIEventListener listener = UIEventListener.Get(ConfirmButtom);
        listener.onClick += OnDialogButtonClicked;
        if (BuyItemButtom != null)
        {
            listener = UIEventListener.Get(BuyItemButtom);
            listener.onClick = OnDialogButtonClicked;
        }

        listener = UIEventListener.Get(CancelButtom);
        listener.onClick = OnDialogButtonClicked;
    }

    /// <summary>
    /// 每次激活后，强制缩放
    /// </summary>
    void OnEnable()
    {
        // Each activation resets the scale to full size, so a box reopened after any scale change
        // starts at normal size.
        this.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 设置标题
    /// </summary>
    /// <param name="title"></param>
    public void setMessageBox(string title, string content, string strConfirm = "确定", string strCancel = "取消")
    {
        // Missing labels are skipped, so prefabs without a title or a cancel label still work.
        if (titleLabel != null)
        {
            titleLabel.text = title;
        }
        if (contentLabel != null)
        {
            contentLabel.text = content;
        }
        if (confirmLabel != null)
        {
            confirmLabel.text = strConfirm;
        }
        if (cancelLabel != null)
        {
            cancelLabel.text = strCancel;
        }
    }

    /// <summary>
    /// 显示提示框
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="content">内容</param>
    /// <param name="messageBoxType">提示框的类型</param>
    /// <param name="strConfirm"></param>
    /// <param name="strCancel"></param>
    public void Show(string title, string content, MessageBoxType messageBoxType, string strConfirm = "确定", string strCancel = "取消")
    {
        MessageBoxUI mboxUI = this.gameObject.GetComponent<MessageBoxUI>();
        mboxUI.setMessageBox(title, content, strConfirm, strCancel);

        // Only the x of the cancel button's position is changed: x 128 places confirm beside
        // cancel, and x 0 centres it alone.
        Vector3 pos = CancelButtom.transform.localPosition;
        _type = messageBoxType;
        // Confirm and buy buttons start hidden, so each case turns on only the buttons it needs.
        ConfirmButtom.SetActive(false);
        if (BuyItemButtom != null)
        {
            BuyItemButtom.SetActive(false);
        }
        switch (_type)
        {
            case MessageBoxType.CONFIRM_CANCEL_BOX:
            case MessageBoxType.SOLDIER_UP_STAR:
            case MessageBoxType.SOLDIER_UP_QUALITY:
                {
                    NGUITools.SetActive(ConfirmButtom, true);
                    NGUITools.SetActive(CancelButtom, true);
                    pos.x = 128f;
                    ConfirmButtom.transform.localPosition = pos;
                    break;
                }
            // The buy button stands in for confirm, and confirm stays hidden.
            case MessageBoxType.BUYITEM_CONFIRM:
                {
                    if (BuyItemButtom != null)
                    {
                        BuyItemButtom.SetActive(true);
                        SetBuyItemBtnInfo(BuyItemButtom, strConfirm);
                    }
                    NGUITools.SetActive(CancelButtom, true);
                    break;
                }
            case MessageBoxType.OK_BOX:
            // Any type not listed falls back to a single centred OK button.
            default:
                {
                    NGUITools.SetActive(ConfirmButtom, true);
                    NGUITools.SetActive(CancelButtom, false);
                    pos.x = 0;
                    ConfirmButtom.transform.localPosition = pos;
                    break;
                }
        }

        // The prefab's clip is started through AnimationExtensions.Play only while Time.timeScale
        // is below 1.
        if (Time.timeScale < 1.0f && this.animation != null && this.animation.clip != null)
        {
            StartCoroutine(AnimationExtensions.Play(this.animation, this.animation.clip.name, null));
        }
    }

    void OnDialogButtonClicked(GameObject go)
    {
        // Closing happens before the callback, so a callback that opens a new box on the shared
        // Instance is not hidden afterwards.
        if (_type == MessageBoxType.SOLDIER_UP_STAR || _type == MessageBoxType.SOLDIER_UP_QUALITY)
        {
            Destroy(this.gameObject);
        }
        else
        {
            MessageBox.HideBox();
        }


        if (onConfirmClickCallBack != null && ConfirmButtom != null &&
            go == ConfirmButtom)
        {
            onConfirmClickCallBack(go);
        }

        // The buy button reuses the confirm callback.
        if (onConfirmClickCallBack != null && BuyItemButtom != null &&
          go == BuyItemButtom)
        {
            onConfirmClickCallBack(go);
        }

        if (onCancelClickCallBack != null && CancelButtom != null &&
            go == CancelButtom)
        {
            onCancelClickCallBack(go);
        }
    }

    //! 设置购买物品按钮的货币图标、总价和文字
    void SetBuyItemBtnInfo(GameObject btn, string strConfirm)
    {
        BuyItemData data = CTradeSystem.instance.buyItemData;
        // Without buy data, the button keeps whatever its prefab shows.
        if (data == null)
        {
            return;
        }

        Transform findChild = null;
        findChild = btn.transform.FindChild("Money");
        if (findChild != null)
        {
            findChild.GetComponent<UISprite>().spriteName = "GoldIcon";
            if (data.iMoneyType == (int)(MONEY_TYPE.MONEY_TYPE_GOLD))
            {
                findChild.GetComponent<UISprite>().spriteName = "DiamondIcon";
            }
        }

        findChild = btn.transform.FindChild("Num");
        if (findChild != null)
        {
            // Shows the total price; for example, 3 items at 50 each show 150.
            findChild.GetComponent<UILabel>().text = ("" + (data.iItemNum * data.iPrice));
        }

        findChild = btn.transform.FindChild("Label");
        if (findChild != null)
        {
            findChild.GetComponent<UILabel>().text = strConfirm;
        }
    }
}
