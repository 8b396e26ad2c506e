/*
 * Fills one shop cell, or the buy window, from a server item entry. Init records the mall, tab and
 * promotion status first, because InitItem reads them. In InitItem, the arms shop's gift tab takes
 * its name from the server and lists its sub-items, every other tab uses the local item record,
 * and the promotion block is filled only for entries with status 1.
 */
using UnityEngine;
using conf;
using cs;

public class ShopItem : MonoBehaviour 
{
    //控件
    public UISprite moneyIcon;
    public UILabel  priceLabel;
    public UILabel  itemNameLabel;
    public UILabel itemNumLabel;
    public UILabel  itemDescLabel;
    public UISprite itemIcon;
    public UISprite qualityFrame;
    public UISprite soldOutIcon;
    public UISprite itemMask;
    public UISprite fragment;
    public GameObject promotion;
    public UILabel  buyTimeLimit;
    public UILabel  leftBuyCount;
    public UILabel  discount;

    //值
    private int _iMallID;
    private int _iTabID;
    private bool _bShowProm;
    /// <summary>
    /// Indexed by money type minus one.
    /// </summary>
    string[] _moneySprite = new string[] { "1", //金币
        "2", //钻子
        "fortcoin", //勋章
        "pvpicon", //荒野币
        };


    public void Init(CSShopItemInfo itemInfo, int iMallID, int iTabID)
    {
        if (null == itemInfo)
        {
            return;
        }
        _iMallID = iMallID;
        _iTabID = iTabID;
        // InitItem reads this, so it must be set before that call.
        _bShowProm = (1 == itemInfo.bStatus);

        InitItem(itemInfo);

        if (null != soldOutIcon)
        {
            // The sold-out icon and the mask both follow chIsSoldOut.
            soldOutIcon.gameObject.SetActive(1 == itemInfo.chIsSoldOut);
        }

        if (null != itemMask)
        {
            itemMask.gameObject.SetActive(1 == itemInfo.chIsSoldOut);
        }

        if(null != promotion)
        {
            promotion.SetActive(_bShowProm);
        }
    }

    void InitItem(CSShopItemInfo itemInfo)
    {
        ResItem resItem = ResCtrlSystem.instance.resItemBag.GetRecord((int)itemInfo.dwResID);
        // Without a local item record the method returns before touching any widget, so a reused
        // cell keeps its previous content.
        if (null == resItem)
        {
            return;
        }
        
        if(null != itemIcon)
        {
            itemIcon.atlas = UIResPool.GetInstance().GetAtlas(Common.ByteToString(resItem.szIconAtlas));
            itemIcon.spriteName = Common.ByteToString(resItem.szIcon);
        }

        if (null != qualityFrame)
        {
            qualityFrame.spriteName = CItemSystem.GetItemQualitySpriteName(resItem.chQuality);
        }

        if (null != moneyIcon)
        {
            // Money type 3 uses _moneySprite[2]; 0 or 5 leaves the sprite name empty.
            if (itemInfo.chMoneyType > 0 && itemInfo.chMoneyType <= _moneySprite.Length)
            {
                moneyIcon.spriteName = _moneySprite[itemInfo.chMoneyType - 1];
            }
            else
            {
                moneyIcon.spriteName = string.Empty;
            }
        }

        if(null != priceLabel)
        {
            priceLabel.text = itemInfo.iMoneyPrice.ToString();
        }

        if (_iMallID == (int)GOODS_MALL_TYPE.GOODS_MALL_TYPE_ARMS_SHOP && _iTabID == (int)GOODS_ARMS_SHOP_TAB_TYPE.GOODS_ARMS_SHOP_TAB_TYPE_GIFTS)
        {
            //礼包商品名字/描述 后台接收
            if (null != itemNameLabel)
            {
                itemNameLabel.text = Common.SvrByteToString(itemInfo.szGoodsName);
            }

            if (null != itemDescLabel)
            {
                itemDescLabel.text = "内含";

                // Each sub-item adds its name, "*" and its iSingleMaxBuyNum, then a separator,
                // with a full stop after the last one. For example, two sub-items give 内含A*1、B*2。.
                // A sub-item with no record adds only its separator.
                for(int j = 0; j < itemInfo.bSubItemNum; j++)
                {
                    ResItem subRes = ResCtrlSystem.instance.resItemBag.GetRecord((int)itemInfo.astSubItemList[j].dwID);
                    if(null != subRes)
                    {
                        itemDescLabel.text += Common.UTF8ByteToString(subRes.szName) + "*" + itemInfo.astSubItemList[j].iSingleMaxBuyNum;
                    }

                    itemDescLabel.text += (j == itemInfo.bSubItemNum - 1) ? "。" : "、";
                }
            }
        }
        else
        {
            //物品名字/描述 本地配置
            if (null != itemNameLabel)
            {
                itemNameLabel.text = Common.UTF8ByteToString(resItem.szName);
            }

            if (null != itemDescLabel)
            {
                itemDescLabel.text = Common.UTF8ByteToString(resItem.szFuncDesc);
            }
        }

        if (null != itemNumLabel)
        {
            itemNumLabel.text = itemInfo.iItemNum.ToString();
        }

        if (null != fragment)
        {
            string fragIcon = ItemCell.GetItemFragIcon(resItem);
            // An empty icon name hides the fragment marker.
            if (string.Empty == fragIcon)
            {
                fragment.gameObject.SetActive(false);
            }
            else
            {
                fragment.gameObject.SetActive(true);
                fragment.spriteName = fragIcon;
            }
        }

        //如果是特惠钻石，处理
        if (_bShowProm)
        {
            if (null != buyTimeLimit)
            {
                buyTimeLimit.gameObject.SetActive(1 == itemInfo.bStatus);

                // The end time minus the begin time, divided by 3600 and cut to whole hours.
                // Example: 172800 gives 48 and is shown as 2 days; 36000 gives 10 hours.
                int iHour = (int)((itemInfo.dwEndTime - itemInfo.dwBeginTime) / 3600);      //活动持续时间
                if (iHour >= 24)
                {
                    buyTimeLimit.text = iHour / 24 + "天";
                }
                else
                {
                    buyTimeLimit.text = iHour + "小时";
                }
            }

            if( null != leftBuyCount)
            {
                // Shown as bought over limit, for example 1/5.
                leftBuyCount.text = itemInfo.wSingleBuyNum + "/" + itemInfo.iSingleMaxBuyNum;
            }

            if (null != discount)
            {
                discount.gameObject.SetActive(itemInfo.bDiscount < 100);        //折扣等于100，就是没有折扣
                // The value is shown in tenths, so 85 becomes 8.5折; the label hides at 100 or
                // more.
                discount.text = (itemInfo.bDiscount * 0.1f) + "折";
            }
        }
    }
}
