/*
 * Sends shop purchase requests and reacts to purchase replies. The only reaction is a
 * BuySweepSuccess broadcast when the reply carries callback type 1, which the sender chooses
 * through bCallbackType. Error replies are dropped without any notice.
 */
using UnityEngine;
using cs;
using conf;

public class CTradeSystem : CGameSystem
{
    public static CTradeSystem instance;

    private INetworkSystem m_Network;
    private ResCtrlSystem m_ResSystem;
    /// <summary>
    /// Shared holder exposed to other code; no shown method here reads or writes it.
    /// </summary>
    private BuyItemData m_BuyItemData = new BuyItemData();
    public BuyItemData buyItemData
    {
        get { return m_BuyItemData; }
        set { m_BuyItemData = value; }
    }
    
    public override void SysInitial()
    {
        instance = this;
        IsSysEnable = true;
        szSysName = GetType().ToString();

        EventDispatcher eventDispatcher = CGameRoot.GetGameSystem<EventDispatcher>();
        eventDispatcher.RegistEventListener((int)CS_CMD_TYPE.CS_CMD_SHOP, OnShopNetCmd);

        m_Network = CGameRoot.GetGameSystem<NetworkSystem>();
        m_ResSystem = CGameRoot.GetGameSystem<ResCtrlSystem>();
    }

    public override void SysUpdate()
    {

    }

    public void SendBuyItemMsg(int iShopID, int iItemIdx, int iNum, byte bCallbackType = (byte)0)
    {
        CSCltPkgBody PkgBody = new CSCltPkgBody();
        PkgBody.construct((long)CS_CMD_TYPE.CS_CMD_SHOP);
        PkgBody.stShop.chOperation = (sbyte)CSShopOp.CS_SHOP_OP_BUY;
        PkgBody.stShop.stData.construct((long)CSShopOp.CS_SHOP_OP_BUY);
        // The item index is narrowed to a byte.
        PkgBody.stShop.stData.stShopBuy.bItemIndex = (byte)iItemIdx;
        PkgBody.stShop.stData.stShopBuy.iShopID = iShopID;
        PkgBody.stShop.stData.stShopBuy.iNum = iNum;
        PkgBody.stShop.stData.stShopBuy.bCallBackType = bCallbackType;
        INetworkSystem networkSys = CGameRoot.GetInterface<INetworkSystem>() as INetworkSystem;
        networkSys.SendMsg(PkgBody, CS_CMD_TYPE.CS_CMD_SHOP);
    }

    private HandleEventReturns OnShopNetCmd(EventBase eventBase)
    {
        CSSvrPkgBody pkgBody = eventBase.eventValue as CSSvrPkgBody;
        if (pkgBody != null)
        {
            CSShopS shop = pkgBody.stShop;
            // A nonzero error ends handling with no broadcast and no notice.
            if (shop.nEno != 0)
            {
                return HandleEventReturns.EVENT_CONTINUE;
            }
            switch (shop.chOperation)
            {
                case (sbyte)CSShopOp.CS_SHOP_OP_BUY:
                    // Reads the callback type from the reply; the request filled the same field
                    // from bCallbackType.
                    if (shop.stData.stShopBuy.bCallBackType == 1)
                        Messenger.Broadcast("BuySweepSuccess");
                    break;
                default:
                    break;
            }
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }
}
