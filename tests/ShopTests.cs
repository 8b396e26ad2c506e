using System;
using System.Collections.Generic;
using System.Linq;
using Apollo;
using cs;
using tsf4g_tdr_csharp;
using UnityEngine;
using Xunit;
using static Server;

// Shop and trade, recharge and VIP, items and bag: each job from its button in the main city,
// with the server's replies queued on the connector.
public class ShopTests
{
    // ---- the start: the host's login, then the server's login reply for this player ----

    private static void LoginAs(Action<CSLoginS> fill)
    {
        Reset();
        Program.Play(line => { });
        Next(CS_CMD_TYPE.CS_CMD_LOGIN);

        CSSvrPkgBody body = new CSSvrPkgBody();
        body.construct((long)CS_CMD_TYPE.CS_CMD_LOGIN);
        RoleData role = body.stLogin.stRoleData;
        role.iLevel = 12;
        role.iGold = 34567;
        role.iDiamond = 89;
        role.wTili = 40;
        role.iRank = 1;
        TaskPermanence finished = body.stLogin.stTask.stTaskPermanence;   // past the guide's battles
        finished.wUsedByteNum = 800;
        for (int id = 5000; id < 5500; id++)
            finished.szCommonTaskFinishRecord[id / 8] |= unchecked((sbyte)(0x80 >> (id % 8)));
        fill(body.stLogin);
        Reply(CS_CMD_TYPE.CS_CMD_LOGIN, body);
        EngineLoop.Run(100);
        Assert.Equal("MainScene", Application.loadedLevelName);
        ApolloLoopback.Sent.Clear();
    }

    private static ItemDB Item(uint inst, int id, int num, int updated = 0)
    {
        ItemDB item = new ItemDB();
        item.dwInstID = inst;
        item.iID = id;
        item.wNum = (ushort)num;
        item.iUpdateTime = updated;
        return item;
    }

    private static void Bag(CSLoginS login, params ItemDB[] items)
    {
        login.stBag.wItemNum = (ushort)items.Length;
        for (int i = 0; i < items.Length; i++) login.stBag.astItemList[i] = items[i];
    }

    // ---- the connector: what the client sent, the server's replies ----

    /// <summary>The next package the client sent with this command (others before it are passed over).</summary>
    private static CSCltPkg Next(CS_CMD_TYPE cmd)
    {
        while (ApolloLoopback.Sent.Count > 0)
        {
            byte[] data = ApolloLoopback.Sent.Dequeue();
            CSCltPkg pkg = new CSCltPkg();
            TdrReadBuf rb = new TdrReadBuf(ref data, data.Length);
            Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.unpack(ref rb, CSCltPkg.CURRVERSION));
            if (pkg.stHead.nCmd == (short)cmd) return pkg;
        }
        throw new Xunit.Sdk.XunitException("no " + cmd + " package was sent");
    }

    private static void NoneSent(CS_CMD_TYPE cmd)
    {
        foreach (byte[] sent in ApolloLoopback.Sent)
        {
            byte[] data = sent;
            CSCltPkg pkg = new CSCltPkg();
            TdrReadBuf rb = new TdrReadBuf(ref data, data.Length);
            pkg.unpack(ref rb, CSCltPkg.CURRVERSION);
            Assert.NotEqual((short)cmd, pkg.stHead.nCmd);
        }
    }

    private static void Serve(CS_CMD_TYPE cmd, CSSvrPkgBody body)
    {
        Reply(cmd, body);
        EngineLoop.Run(2);
    }

    private static string Notice()
    {
        SysNotice notice = SysNotice.instance;
        return notice.gameObject.activeSelf ? notice.ContentLab.text : null;
    }

    // ---- shop and trade ----

    private static CSShopItemInfo Goods(int id, int num, GOODS_MONEY_TYPE money, int price)
    {
        CSShopItemInfo goods = new CSShopItemInfo();
        goods.iItemID = id;
        goods.dwResID = (uint)id;
        goods.iItemNum = num;
        goods.chMoneyType = (sbyte)money;
        goods.iMoneyPrice = price;
        goods.bDiscount = 100;
        return goods;
    }

    private static CSSvrPkgBody ShopReply(CSShopOp op, int mall, int tab, int refreshed, params CSShopItemInfo[] goods)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_SHOP);
        body.stShop.chOperation = (sbyte)op;
        CSShopData data = (CSShopData)body.stShop.stData.select((long)op);
        data.bMallID = (byte)mall;
        data.bMallTabID = (byte)tab;
        data.iSelfRefreshCount = refreshed;
        data.iNextSystemRefreshTime = Common.ConvertDateTimeInt(DateTime.Today.AddDays(1).AddHours(9));
        data.stShopData.bItemNum = (byte)goods.Length;
        for (int i = 0; i < goods.Length; i++) data.stShopData.astItemInfo[i] = goods[i];
        return body;
    }

    private static List<string> ShownGoods(ShopMainUI shop) =>
        shop.grid.GetComponentsInChildren<ShopItem>().Select(c => c.itemNameLabel.text + " " + c.priceLabel.text + "/" + c.moneyIcon.spriteName).ToList();

    // The city's shop opens the arms mall, which asks the server for the goods of the opened tab
    // and draws one cell per goods; a cell's click opens the buy window, whose button buys that
    // goods when the player can pay for it (the reply marks it sold out) and otherwise offers the
    // recharge screen and sends nothing. Another tab asks for its own goods; a tab already fetched
    // is drawn again without asking.
    [Fact]
    public void MallShowsTheTabsGoodsAndBuysTheClickedOneWhenAffordable()
    {
        LoginAs(login => { });

        Click("City/Building/Shop");

        CSCltPkg view = Next(CS_CMD_TYPE.CS_CMD_SHOP);
        Assert.Equal((sbyte)CSShopOp.CS_SHOP_OP_VIEW, view.stBody.stShop.chOperation);
        Assert.Equal(1, view.stBody.stShop.stData.stShopView.bMallID);
        Assert.Equal(0, view.stBody.stShop.stData.stShopView.bMallTabID);
        Serve(CS_CMD_TYPE.CS_CMD_SHOP, ShopReply(CSShopOp.CS_SHOP_OP_VIEW, 1, 0, 0,
            Goods(1001, 5, GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND, 80),
            Goods(1003, 1, GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND, 120)));

        ShopMainUI shop = ShopMainUI.instance;
        Assert.Equal("军火商店", shop.title.text);
        Assert.Equal("09:00", shop.refreshTimeLabel.text);   // the goods' next refresh
        Assert.Equal(new[] { "穿甲弹 80/2", "合金装甲 120/2" }, ShownGoods(shop));

        shop.grid.transform.GetChild(0).gameObject.SendMessage("OnClick");
        Assert.True(shop.buyWindow.gameObject.activeSelf);
        Assert.Equal("穿甲弹", shop.buyWindow.itemNameLabel.text);
        Click(shop, "BuyWindow/BuyBtn");
        CSCltPkg buy = Next(CS_CMD_TYPE.CS_CMD_SHOP);
        Assert.Equal((sbyte)CSShopOp.CS_SHOP_OP_BUY_EX, buy.stBody.stShop.chOperation);
        CSShopBuyC bought = buy.stBody.stShop.stData.stShopBuyEx;
        Assert.Equal(new[] { 0, 1001, 5, 1, 0 }, new[] { bought.bItemIndex, bought.iItemID, bought.iNum, bought.bMallID, bought.bMallTabID });
        CSShopItemInfo soldOut = Goods(1001, 5, GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND, 80);
        soldOut.chIsSoldOut = 1;
        Serve(CS_CMD_TYPE.CS_CMD_SHOP, ShopReply(CSShopOp.CS_SHOP_OP_BUY_EX, 1, 0, 0, soldOut,
            Goods(1003, 1, GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND, 120)));
        Assert.False(shop.buyWindow.gameObject.activeSelf);
        Assert.True(shop.grid.transform.GetChild(0).GetComponent<ShopItem>().soldOutIcon.gameObject.activeSelf);
        shop.grid.transform.GetChild(0).gameObject.SendMessage("OnClick");
        Assert.False(shop.buyWindow.gameObject.activeSelf);

        shop.grid.transform.GetChild(1).gameObject.SendMessage("OnClick");
        Click(shop, "BuyWindow/BuyBtn");   // 120 diamonds, the player holds 89
        NoneSent(CS_CMD_TYPE.CS_CMD_SHOP);
        MessageBoxUI box = GameObject.FindGameObjectWithTag("MessageBox").GetComponent<MessageBoxUI>();
        Assert.True(box.gameObject.activeSelf);
        Assert.Equal("钻石不足，是否充值?", box.contentLabel.text);
        EngineLoop.Run(1);
        box.ConfirmButtom.SendMessage("OnClick");
        Assert.True(VIPRecharge.instance.gameObject.activeSelf);
        Assert.False(shop.gameObject.activeSelf);
        GUIControl.instance.OpenShop(1, 0);
        Next(CS_CMD_TYPE.CS_CMD_SHOP);

        shop.tabGroup[0].transform.GetChild(2).GetComponent<UIToggle>().value = true;
        view = Next(CS_CMD_TYPE.CS_CMD_SHOP);
        Assert.Equal((sbyte)CSShopOp.CS_SHOP_OP_VIEW, view.stBody.stShop.chOperation);
        Assert.Equal(1, view.stBody.stShop.stData.stShopView.bMallID);
        Assert.Equal(2, view.stBody.stShop.stData.stShopView.bMallTabID);
        shop.tabGroup[0].transform.GetChild(0).GetComponent<UIToggle>().value = true;
        NoneSent(CS_CMD_TYPE.CS_CMD_SHOP);   // drawn from the goods already fetched
        Assert.Equal(2, ShownGoods(shop).Count);
    }

    // The mall's own refresh shows the next refresh's number while the VIP level's refreshes last,
    // asks the server to refresh, and once they are used up at the top VIP level shows the limit.
    [Fact]
    public void MallRefreshIsOfferedUntilTheVipLevelsRefreshesAreUsed()
    {
        LoginAs(login => login.iVipLevel = 2);   // two refreshes a day, the top level
        GUIControl.instance.OpenShop(1, 0);
        Serve(CS_CMD_TYPE.CS_CMD_SHOP, ShopReply(CSShopOp.CS_SHOP_OP_VIEW, 1, 0, 1, Goods(1001, 5, GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD, 500)));
        ShopMainUI shop = ShopMainUI.instance;
        RefreshShop refresh = shop.refreshWindow.GetComponent<RefreshShop>();

        Click(shop, "Refresh/RefreshBtn");
        Assert.True(refresh.refreshInUse.activeInHierarchy);
        Assert.Equal("2", refresh.refreshCountLabel.text);
        ApolloLoopback.Sent.Clear();
        Click(refresh, "RefreshPart/InUse/Confirm");
        CSCltPkg req = Next(CS_CMD_TYPE.CS_CMD_SHOP);
        Assert.Equal((sbyte)CSShopOp.CS_SHOP_OP_REFRESH, req.stBody.stShop.chOperation);
        Assert.Equal(1, req.stBody.stShop.stData.stShopRefresh.bMallID);

        Serve(CS_CMD_TYPE.CS_CMD_SHOP, ShopReply(CSShopOp.CS_SHOP_OP_REFRESH, 1, 0, 2, Goods(1003, 1, GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD, 900)));
        Assert.False(refresh.gameObject.activeSelf);
        Assert.Equal(new[] { "合金装甲 900/1" }, ShownGoods(shop));

        Click(shop, "Refresh/RefreshBtn");
        Assert.False(refresh.refreshPart.activeSelf);
        Assert.True(refresh.reachMaxPart.activeSelf);
    }

    // The exchange mall shows the player's score of the open tab's currency (wilderness coins,
    // then medals) and buys nothing the score cannot pay for.
    [Fact]
    public void ExchangeMallShowsTheTabsScoreAndRefusesWhatItCannotPay()
    {
        LoginAs(login =>
        {
            login.stGameScore.wTotal = 2;
            login.stGameScore.astScores[0].wID = (ushort)ROLE_GAMESCORE_TYPE.ROLE_GAMESCORE_TYPE_PVP;
            login.stGameScore.astScores[0].iValue = 120;
            login.stGameScore.astScores[1].wID = (ushort)ROLE_GAMESCORE_TYPE.ROLE_GAMESCORE_TYPE_FORT;
            login.stGameScore.astScores[1].iValue = 30;
        });

        GUIControl.instance.OpenShop(2, 0);
        Assert.Equal(2, Next(CS_CMD_TYPE.CS_CMD_SHOP).stBody.stShop.stData.stShopView.bMallID);
        Serve(CS_CMD_TYPE.CS_CMD_SHOP, ShopReply(CSShopOp.CS_SHOP_OP_VIEW, 2, 0, 0, Goods(1003, 1, GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_PVP, 200)));
        ShopMainUI shop = ShopMainUI.instance;
        Assert.Equal("兑换商店", shop.title.text);
        Assert.Equal(new[] { "120", "pvpicon", "pvpicon" }, new[] { shop.gameScoreCount.text, shop.gameScoreIcon.spriteName, shop.refreshMoneyIcon.spriteName });
        Assert.Equal(new[] { "合金装甲 200/pvpicon" }, ShownGoods(shop));

        shop.grid.transform.GetChild(0).gameObject.SendMessage("OnClick");
        Click(shop, "BuyWindow/BuyBtn");
        NoneSent(CS_CMD_TYPE.CS_CMD_SHOP);

        shop.tabGroup[1].transform.GetChild(1).GetComponent<UIToggle>().value = true;
        Assert.Equal(1, Next(CS_CMD_TYPE.CS_CMD_SHOP).stBody.stShop.stData.stShopView.bMallTabID);
        Serve(CS_CMD_TYPE.CS_CMD_SHOP, ShopReply(CSShopOp.CS_SHOP_OP_VIEW, 2, 1, 0, Goods(1001, 2, GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_FORT, 20)));
        Assert.Equal(new[] { "30", "fortcoin" }, new[] { shop.gameScoreCount.text, shop.gameScoreIcon.spriteName });
        Assert.Equal(new[] { "穿甲弹 20/fortcoin" }, ShownGoods(shop));
    }

    private static CSSvrPkgBody MiscReply(ECS_MISC_OP op, Action<CSMiscDataS> fill)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_MISC);
        body.stMisc.chOp = (sbyte)op;
        body.stMisc.stMiscData.construct((long)op);
        fill(body.stMisc.stMiscData);
        return body;
    }

    // The gold panel asks how often gold was bought today and shows the purchases left for the VIP
    // level, the next purchase's diamond cost and gold; a purchase reports the gold got and its
    // critical multiple, and the last one left points at the next VIP level. The stamina dialog,
    // opened before, keeps its own count and leaves the gold replies to the gold panel.
    [Fact]
    public void BuyGoldShowsPurchasesLeftAndReportsTheGoldBought()
    {
        LoginAs(login => login.iVipLevel = 1);   // two purchases a day
        Click("Main/Anchor - Top/PowerBtn");
        Serve(CS_CMD_TYPE.CS_CMD_MISC, MiscReply(ECS_MISC_OP.CS_MISC_BUYCOIN2, d => d.chBuyTiliTimes = 1));
        BuyPowerUI stamina = BuyPower.Instance.GetComponent<BuyPowerUI>();
        Click(stamina, "Cancel");
        ApolloLoopback.Sent.Clear();

        Click("Main/Anchor - Top/GoldBtn");
        Assert.Equal((sbyte)ECS_MISC_OP.CS_MISC_GOLDTIMES, Next(CS_CMD_TYPE.CS_CMD_MISC).stBody.stMisc.chOp);
        Serve(CS_CMD_TYPE.CS_CMD_MISC, MiscReply(ECS_MISC_OP.CS_MISC_GOLDTIMES, d => d.chBuyGoldTimes = 1));

        BuyGold ui = UnityEngine.Object.FindObjectOfType(typeof(BuyGold)) as BuyGold;
        Assert.Equal("1 / 2", ui.LeftTime.text);
        Assert.Equal("20", ui.diamond.text);
        Assert.Equal("1100", ui.gold.text);
        Assert.True(ui.InUse.activeSelf);

        Click(ui, "Normal/InUse/Buy");
        Assert.Equal((sbyte)ECS_MISC_OP.CS_MISC_BUYGOLD, Next(CS_CMD_TYPE.CS_CMD_MISC).stBody.stMisc.chOp);
        Serve(CS_CMD_TYPE.CS_CMD_MISC, MiscReply(ECS_MISC_OP.CS_MISC_BUYGOLD, d =>
        {
            d.stBuyGold.chBuyGoldTimes = 2;
            d.stBuyGold.iNum = 1;
            d.stBuyGold.astBuyGoldData[0].iGold = 1100;
            d.stBuyGold.astBuyGoldData[0].chMulti = 2;
        }));
        Assert.Equal("获得金币1100。暴击 x 2!", Notice());
        Assert.Equal("0 / 2", ui.LeftTime.text);
        Assert.True(ui.UseOut.activeSelf);
        Assert.Equal("2", ui.nextVIPLevel.text);
        Assert.Equal("今日购买次数 1/2", stamina.m_LabTimes.text);
    }

    // The stamina dialog asks for today's purchases and offers the next one at its diamond cost;
    // no purchase is sent while stamina is at its cap (a notice says so). A purchase is sent and
    // closes the dialog, and once the VIP level's purchases are used the dialog points at the next
    // VIP level and a click buys nothing but the notice.
    [Fact]
    public void BuyStaminaUntilTheVipLevelsPurchasesAreUsed()
    {
        LoginAs(login => { login.iVipLevel = 1; login.stRoleData.wTili = 200; });   // two purchases a day; the cap

        Click("Main/Anchor - Top/PowerBtn");
        Assert.Equal((sbyte)ECS_MISC_OP.CS_MISC_BUYCOIN2, Next(CS_CMD_TYPE.CS_CMD_MISC).stBody.stMisc.chOp);
        Serve(CS_CMD_TYPE.CS_CMD_MISC, MiscReply(ECS_MISC_OP.CS_MISC_BUYCOIN2, d => d.chBuyTiliTimes = 1));
        BuyPowerUI ui = BuyPower.Instance.GetComponent<BuyPowerUI>();
        Assert.True(ui.m_BuyPanel.m_BuyPanel.activeSelf);
        Assert.Equal("100", ui.m_BuyPanel.m_LabDiamond.text);
        Assert.Equal("今日购买次数 1/2", ui.m_LabTimes.text);
        Click(ui, "Buy/BuyBtn");
        NoneSent(CS_CMD_TYPE.CS_CMD_MISC);
        Assert.Equal("体力已达上限，无法购买", Notice());

        CSSvrPkgBody spent = Body(CS_CMD_TYPE.CS_CMD_ATTR_UPDATE);
        spent.stRoleAttr.nTotal = 1;
        spent.stRoleAttr.astAttr[0].nAttr = (short)USER_ATTR.USER_ATTR_TILI;
        spent.stRoleAttr.astAttr[0].iValue = 150;
        Serve(CS_CMD_TYPE.CS_CMD_ATTR_UPDATE, spent);
        Click(ui, "Buy/BuyBtn");
        Assert.Equal((sbyte)ECS_MISC_OP.CS_MISC_BUYCOIN1, Next(CS_CMD_TYPE.CS_CMD_MISC).stBody.stMisc.chOp);
        Assert.False(ui.gameObject.activeSelf);
        Serve(CS_CMD_TYPE.CS_CMD_MISC, MiscReply(ECS_MISC_OP.CS_MISC_BUYCOIN1, d => d.chBuyTiliNewTimes = 2));

        Click("Main/Anchor - Top/PowerBtn");
        Assert.True(ui.m_VipPanel.m_VipPanel.activeSelf);
        Assert.Equal("2", ui.m_VipPanel.m_LabVipLevel.text);
        ApolloLoopback.Sent.Clear();
        ui.OnClickBuy();
        NoneSent(CS_CMD_TYPE.CS_CMD_MISC);
        Assert.Equal("今日购买体力次数已用完", Notice());
    }

    // Once the day's free bronze draws are used, a bronze draw is paid in gold: ten (45000) are
    // more than the player's 34567 and open the gold panel instead, one (5000) is sent.
    [Fact]
    public void PaidBronzeDrawIsSentWhenTheGoldPaysForIt()
    {
        LoginAs(login => { });
        CSSvrPkgBody state = Body(CS_CMD_TYPE.CS_CMD_LOTTERY);
        state.stLottery.stData.chUsedFreeTime = 5;
        Serve(CS_CMD_TYPE.CS_CMD_LOTTERY, state);
        Click("City/Building/Lottery/mainscenebuilding05");
        LotteryUI ui = LotteryUI.instance;
        ApolloLoopback.Sent.Clear();

        Click(ui, "Lottery/SmallBox/BuyTen/BuyBtn");
        NoneSent(CS_CMD_TYPE.CS_CMD_LOTTERY);
        Assert.True((UnityEngine.Object.FindObjectOfType(typeof(BuyGold)) as BuyGold).gameObject.activeSelf);

        Click(ui, "Lottery/SmallBox/BuyOne/BuyBtn");
        CSLotteryC draw = Next(CS_CMD_TYPE.CS_CMD_LOTTERY).stBody.stLottery;
        Assert.Equal((byte)LOTTERY_CMD_TYPE.SEND_LOTTERY, draw.chOperation);
        Assert.Equal((sbyte)LotteryType.LOTTERY_TYPE_BRONZE, draw.stData.stLottery.chType);
        Assert.Equal(1, draw.stData.stLottery.chNum);
    }

    // ---- recharge and VIP ----

    private static CSSvrPkgBody PayReply(PAY_CMD op, int eno)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_PAY);
        body.stPay.wEno = (ushort)eno;
        body.stPay.chOp = (sbyte)op;
        body.stPay.stPayOpData.construct((long)op);
        return body;
    }

    // The recharge screen lists the pay table's offers (the free month card only in its activity)
    // and the player's VIP progress. A click asks the server whether the last recharge finished;
    // then the pay service is asked, and only a paid answer sends the recharge for the server to
    // check; an unfinished last recharge is reported and nothing is paid. The server's grant raises
    // the VIP level shown, with its level-up notice.
    [Fact]
    public void RechargeSendsTheRechargeOnlyWhenThePayServiceAnswersPaid()
    {
        LoginAs(login => { login.iVipLevel = 1; login.stRoleData.iAccuDiamond = 100; });

        Click("Main/Anchor - Top/PayBtn");
        EngineLoop.Run(2);
        VIPRecharge ui = VIPRecharge.instance;
        RechargeItem[] offers = ui.RechargeGrid.GetComponentsInChildren<RechargeItem>();
        Assert.Equal(new[] { 1, 5, 6 }, offers.Select(o => o.ID));
        Assert.True(offers[0].MonthCharge.activeSelf);
        Assert.False(offers[0].SoldOut.activeSelf);
        Assert.Equal(new[] { "x330", "已赠送10%", "￥30" }, new[] { offers[2].Count.text, offers[2].TipInfo.text, offers[2].Price.text });
        Assert.Equal("1", ui.vipPriv.curVIPLevel.text);
        Assert.Equal("100/300", ui.vipPriv.progLabel.text);

        RechargeItem sixty = offers[1];
        sixty.SendMessage("OnClick");
        CSCltPkg finish = Next(CS_CMD_TYPE.CS_CMD_PAY);
        Assert.Equal((sbyte)PAY_CMD.PAY_REQ_FINISH, finish.stBody.stPay.chOp);
        Serve(CS_CMD_TYPE.CS_CMD_PAY, PayReply(PAY_CMD.PAY_REQ_FINISH, 0));
        NoneSent(CS_CMD_TYPE.CS_CMD_PAY);   // the pay service answered unpaid

        sixty.SendMessage("OnClick");
        Next(CS_CMD_TYPE.CS_CMD_PAY);
        Serve(CS_CMD_TYPE.CS_CMD_PAY, PayReply(PAY_CMD.PAY_REQ_FINISH, 1));
        Assert.Equal("前一次充值还在处理中，请稍后再试", Notice());
        NoneSent(CS_CMD_TYPE.CS_CMD_PAY);
        Assert.Equal(0, CPlayerSystem.instance.payInfo.iPayFlag);
        Assert.Equal(89, CPlayerSystem.instance.roleData.iDiamond);

        ApolloPayService.Answer = APO_PAY_STATUS.APO_PAYSTATE_PAYSUCC;
        try
        {
            sixty.SendMessage("OnClick");
            Next(CS_CMD_TYPE.CS_CMD_PAY);
            Serve(CS_CMD_TYPE.CS_CMD_PAY, PayReply(PAY_CMD.PAY_REQ_FINISH, 0));
        }
        finally
        {
            ApolloPayService.Answer = APO_PAY_STATUS.APO_PAYSTATE_PAYFAIL;
        }
        CSCltPkg recharge = Next(CS_CMD_TYPE.CS_CMD_PAY);
        Assert.Equal((sbyte)CS_PAY_OP_TYPE.CS_PAY_RECHARGE, recharge.stBody.stPay.chOp);
        Assert.Equal(5, recharge.stBody.stPay.stPayOpData.stRechargeData.iPayID);
        NoneSent(CS_CMD_TYPE.CS_CMD_PAY);

        CSSvrPkgBody done = PayReply(PAY_CMD.PAY_RECHARGE, 0);
        done.stPay.stPayOpData.stRechargeData.iPayID = 5;
        done.stPay.stPayOpData.stRechargeData.iPayFlag = 1;
        Serve(CS_CMD_TYPE.CS_CMD_PAY, done);
        Assert.Equal(1, CPlayerSystem.instance.payInfo.iPayFlag);

        CSSvrPkgBody vip = Body(CS_CMD_TYPE.CS_CMD_ATTR_UPDATE);   // the server grants: the VIP level, then the diamonds
        vip.stRoleAttr.nTotal = 1;
        vip.stRoleAttr.astAttr[0].nAttr = (short)USER_ATTR.USER_ATTR_VIP;
        vip.stRoleAttr.astAttr[0].iValue = 2;
        Reply(CS_CMD_TYPE.CS_CMD_ATTR_UPDATE, vip);
        CSSvrPkgBody property = Body(CS_CMD_TYPE.CS_CMD_PROPERTY);
        property.stProperty.iGold = 34567;
        property.stProperty.iDiamond = 149;
        property.stProperty.iAccuRecharge = 360;
        Serve(CS_CMD_TYPE.CS_CMD_PROPERTY, property);
        Assert.Equal(149, CPlayerSystem.instance.roleData.iDiamond);
        Assert.True(ui.vipPriv.VIPLevelUpGo.activeSelf);
        Assert.Equal(new[] { "2", "2", "360/300" }, new[] { ui.vipPriv.VIPUpLevelNum.text, ui.vipPriv.curVIPLevel.text, ui.vipPriv.progLabel.text });
    }

    // A month card with more than three days left is marked sold out and its click asks for
    // nothing. The privilege pages run from VIP 1 to the table's top level; a page asked for
    // beyond it shows the top level, and the arrows stop at both ends.
    [Fact]
    public void VipScreenMarksAHeldMonthCardSoldOutAndPagesThroughTheTablesLevels()
    {
        LoginAs(login =>
        {
            login.iVipLevel = 1;
            login.iMonthCardExpire = Common.ConvertDateTimeInt(DateTime.Now.AddDays(10));
        });
        Click("Main/Anchor - Top/PayBtn");
        EngineLoop.Run(2);
        VIPRecharge ui = VIPRecharge.instance;
        RechargeItem card = ui.RechargeGrid.GetComponentsInChildren<RechargeItem>()[0];
        Assert.Equal(1, card.ID);
        Assert.True(card.SoldOut.activeSelf);
        card.SendMessage("OnClick");
        NoneSent(CS_CMD_TYPE.CS_CMD_PAY);

        VIPPrivilege priv = ui.vipPriv;

        ui.ShowVIPLevelPrivilege(9);
        Assert.True(ui.PrivilegeGo.activeSelf);
        Assert.Equal("2", priv.VIPLevel.text);
        Assert.Equal("每日可购买体力3次，点金3次，商店刷新2次", priv.privilegeInfo.text);
        Assert.False(priv.rightArrow.activeSelf);

        Click(ui, "Privilege/Left");
        Assert.Equal("1", priv.VIPLevel.text);
        Assert.False(priv.leftArrow.activeSelf);
        priv.ShowPreLevelInfo();
        Assert.Equal("1", priv.VIPLevel.text);
    }

    // ---- items and bag ----

    private static int[] Cells(ItemsPanel panel) =>
        panel.Grid.GetComponentsInChildren<ItemCell>().Select(c => c.Data.iID).ToArray();

    private static CSSvrPkgBody ItemChange(CS_ITEM_CHG_TYPE type, params ItemDB[] items)
    {
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_ITEM_CHG);
        body.stItemChg.iType = (int)type;
        body.stItemChg.iNum = items.Length;
        for (int i = 0; i < items.Length; i++) body.stItemChg.astItems[i] = items[i];
        return body;
    }

    // The bag shows the items of the chosen tab, newest first and without those kept out of the
    // bag; a clicked item's window sells as many as chosen (pressing - and +, up to all held), and
    // the server's removal push and reply take the item out of the bag, close the window and report
    // the gold; a failed removal is reported as a server error.
    [Fact]
    public void BagShowsTheTabsItemsAndSellsTheChosenOne()
    {
        LoginAs(login => Bag(login, Item(11, 1001, 5, 100), Item(12, 1003, 1, 200), Item(13, 1004, 1, 300)));

        Click("Main/Anchor - Top/LeftPanelButtons/BagBtn");
        EngineLoop.Run(2);
        ItemsPanel panel = ItemsPanel.instance;
        Assert.Equal(new[] { 1003, 1001 }, Cells(panel));
        panel.transform.Find("Tab2").GetComponent<UIToggle>().value = true;
        Assert.Equal(new[] { 1003 }, Cells(panel));
        panel.transform.Find("Tab1").GetComponent<UIToggle>().value = true;
        Assert.Equal(new[] { 1001 }, Cells(panel));
        EngineLoop.Run(2);

        UIItem ui = panel.GetComponent<UIItem>();
        panel.Grid.GetComponentInChildren<ItemCell>().SendMessage("OnClick");
        Assert.True(ui.descWindow.activeSelf);
        Assert.Equal("穿甲弹", ui.nameLabelInDescWindow.text);
        ui.sellButtonInDescWindow.SendMessage("OnClick");
        Assert.Equal(new[] { "5", "250" }, new[] { ui.sellCountLabelInSellWindow.text, ui.totalPriceLabelInSellWindow.text });
        ui.reduceButtonInSellWindow.SendMessage("OnPress", true);
        EngineLoop.Run(1);
        ui.reduceButtonInSellWindow.SendMessage("OnPress", false);
        Assert.Equal(new[] { "4", "200" }, new[] { ui.sellCountLabelInSellWindow.text, ui.totalPriceLabelInSellWindow.text });
        ui.addButtonInSellWindow.SendMessage("OnPress", true);
        EngineLoop.Run(20);
        ui.addButtonInSellWindow.SendMessage("OnPress", false);
        Assert.Equal("5", ui.sellCountLabelInSellWindow.text);
        Assert.False(ui.addButtonInSellWindow.isEnabled);
        ui.sellButtonInSellWindow.SendMessage("OnClick");
        CSCltPkg sell = Next(CS_CMD_TYPE.CS_CMD_ITEM_OP);
        Assert.Equal((sbyte)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_SELL, sell.stBody.stItemOp.chType);
        Assert.Equal(1001, sell.stBody.stItemOp.stItemOpData.stItemSell.iResID);
        Assert.Equal(5, sell.stBody.stItemOp.stItemOpData.stItemSell.wNum);

        CSSvrPkgBody sold = Body(CS_CMD_TYPE.CS_CMD_ITEM_OP);
        sold.stItemOp.chType = (sbyte)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_SELL;
        sold.stItemOp.stItemOpData.construct((long)CS_ITEM_OP_TYPE.CS_ITEM_OP_TYPE_SELL);
        sold.stItemOp.stItemOpData.stItemSell.iResID = 1001;
        sold.stItemOp.stItemOpData.stItemSell.iGoldGet = 250;
        Reply(CS_CMD_TYPE.CS_CMD_ITEM_CHG, ItemChange(CS_ITEM_CHG_TYPE.CS_ITEM_TYPE_DEL, Item(11, 1001, 0)));
        Serve(CS_CMD_TYPE.CS_CMD_ITEM_OP, sold);
        Assert.Equal("出售成功获得250金币", Notice());
        Assert.False(ui.sellWindow.activeSelf);
        Assert.Equal(0, CItemSystem.instance.GetItemCount(1001));
        Assert.Empty(Cells(panel));
        Assert.True(panel.EmptyBK.activeSelf);

        CSSvrPkgBody failed = ItemChange(CS_ITEM_CHG_TYPE.CS_ITEM_TYPE_DEL);
        failed.stItemChg.nEno = 1;
        Serve(CS_CMD_TYPE.CS_CMD_ITEM_CHG, failed);
        MessageBoxUI box = GameObject.FindGameObjectWithTag("MessageBox").GetComponent<MessageBoxUI>();
        Assert.Equal("道具卖出操作失败，请稍后再试", box.contentLabel.text);
    }

    // An item's details list the stages it drops from; choosing one that can be played opens stage
    // selection on that stage's chapter with the stage chosen (a closed one is refused with the reason).
    [Fact]
    public void ItemDetailsListTheStagesItDropsFrom()
    {
        LoginAs(login => Bag(login, Item(14, 1002, 4)));
        Click("Main/Anchor - Top/LeftPanelButtons/BagBtn");
        EngineLoop.Run(2);
        UIItem ui = ItemsPanel.instance.GetComponent<UIItem>();
        ItemsPanel.instance.Grid.GetComponentInChildren<ItemCell>().SendMessage("OnClick");
        ui.detailButtonInDescWindow.SendMessage("OnClick");
        Assert.True(ui.detailWindow.activeSelf);

        ItemDetailList source = ui.infoInDetailWindow.transform.Find("SrcList").GetComponent<ItemDetailList>();
        Assert.Equal("获取途径", source.title.text);
        ItemDetailCell stage = source.Grid.GetComponentInChildren<ItemDetailCell>();
        conf.ResPassDesc pass = ResCtrlSystem.instance.resPassDesc.GetRecord(2010101);
        Assert.Equal("第" + pass.iChapterID + "章-" + Common.UTF8ByteToString(pass.szName), stage.nameLab.text);

        stage.SendMessage("OnClick");   // an open stage: its chapter's map, the stage chosen
        EngineLoop.Run(30);     // the map shows 0.5 s after the scene loads
        Assert.Equal("StageSelect", Application.loadedLevelName);
        StageListItem first = GameObject.Find("StageSelect").GetComponentsInChildren<StageListItem>().Single(s => s.m_StageID == 2010101);
        Assert.True(first.SelectedImage.activeSelf);
        Assert.Equal("1", first.NameLab.text);   // shown open ("g1" when locked)
    }

    // A cell that shows tips opens the item tip with the item's name and function while pressed.
    [Fact]
    public void PressingAnItemShowsItsTipUntilReleased()
    {
        GameObject go = TipCell();

        go.SendMessage("OnPress", true);
        ItemTipPanel tip = GUIControl.instance.ItemTip;
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal(new[] { "穿甲弹", "战斗中穿甲+10" }, new[] { tip.LbName.text, tip.LbDesc.text });
        go.SendMessage("OnPress", false);
        Assert.False(tip.gameObject.activeSelf);
    }

    // Signed in, the city's mail open on a new mail holding 3 of item 1001: its attachment's cell, which
    // shows its tip while pressed.
    private static GameObject TipCell()
    {
        LoginAs(login => { });
        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_MAIL);
        body.stMail.chOperation = (sbyte)MAIL_CMD_GROUP.MAIL_CMD_NEW_COME;
        body.stMail.stData.construct((long)MAIL_CMD_GROUP.MAIL_CMD_NEW_COME);
        CSMail mail = body.stMail.stData.stNewMail;
        mail.nMailIndex = 5;
        mail.stMailData.nType = (short)OFFMSG_TYPE.OFFMSG_TYPE_MAIL;
        mail.stMailData.tCreateTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        mail.stMailData.stData.construct((long)OFFMSG_TYPE.OFFMSG_TYPE_MAIL);
        OffMsgMail content = mail.stMailData.stData.stMail;
        content.stAccData.chNum = 1;
        content.stAccData.astData[0].chType = (sbyte)MAIL_ACC_TYPE.MAIL_ACC_TYPE_ITEM;
        content.stAccData.astData[0].stData.construct((long)MAIL_ACC_TYPE.MAIL_ACC_TYPE_ITEM);
        content.stAccData.astData[0].stData.stItem.iID = 1001;
        content.stAccData.astData[0].stData.stItem.iNum = 3;
        Serve(CS_CMD_TYPE.CS_CMD_MAIL, body);
        Click("City/Building/Mail");
        EngineLoop.Run(1);
        MailUI ui = GameObject.Find("UI Root/Camera/Mail").GetComponent<MailUI>();
        ui.mailGrid.transform.Find("Mail5").gameObject.SendMessage("OnClick");
        return ui.mailReadPanel.accItemGrid.transform.GetChild(0).gameObject;
    }

    // An opened box's loot is pushed by the server: the box panel lists each item and each score
    // with its amount.
    [Fact]
    public void BoxLootListsTheItemsAndScoresOfTheBox()
    {
        LoginAs(login => { });

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY);
        body.stLootNotify.bReason = (byte)LOOT_NOTIFY_REASON.LOOT_NOTIFY_REASON_ITEM;
        body.stLootNotify.bLootCount = 1;
        CSLootInfoS info = body.stLootNotify.astLootInfos[0];
        info.bLootNum = 1;
        info.astLootItems[0].iResID = 1001;
        info.astLootItems[0].wNum = 2;
        info.bScoreNum = 1;
        info.astGameScore[0].bType = (byte)ROLE_GAMESCORE_TYPE.ROLE_GAMESCORE_TYPE_PVP;
        info.astGameScore[0].iValue = 50;
        Serve(CS_CMD_TYPE.CS_CMD_LOOT_NOTIFY, body);
        EngineLoop.Run(1);     // the opening effect's end has shown the list; its cells fill

        Assert.True(BoxLoot.instance.gameObject.activeSelf);
        ItemCell[] cells = BoxLoot.instance.ItemListGO.GetComponentsInChildren<ItemCell>();
        Assert.Equal(new[] { "2 Shell", "50 pvpicon" }, cells.Select(c => c.Number.text + " " + c.Icon.spriteName));
    }

    // The arena's ticket dialog, from the arena's buy button once the day's challenges are used up:
    // with one of three purchases left, five tickets show notice 1203 and send nothing; one is
    // bought, and the server's answer adds a challenge; with none left, any buy shows notice 1201.
    [Fact]
    public void ArenaTicketBuyBeyondWhatIsLeftShowsItsNotice()
    {
        LoginAs(login => { });
        Click("City/Building/SteelArena/mainscenebuilding09");
        EngineLoop.Run(2);
        Assert.Equal((byte)CS_ONEVSN_OP_TYPE.GET_UI_DATA, Next(CS_CMD_TYPE.CS_CMD_BATTLE).stBody.stBattle.stBattleData.stOneVsN.bOpType);

        CSSvrPkgBody body = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        body.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN;
        body.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN);
        body.stBattle.stBattleData.stOneVsN.bOpType = (byte)CS_ONEVSN_OP_TYPE.GET_UI_DATA;
        body.stBattle.stBattleData.stOneVsN.stData.construct((long)CS_ONEVSN_OP_TYPE.GET_UI_DATA);
        body.stBattle.stBattleData.stOneVsN.stData.stBaseUIData.bVipMaxCanPayCount = 3;
        body.stBattle.stBattleData.stOneVsN.stData.stBaseUIData.bTodayPayCount = 2;
        Serve(CS_CMD_TYPE.CS_CMD_BATTLE, body);
        Transform arena = GameObject.Find("UI Root/Camera/SteelArena").transform;
        arena.Find("BuySteelBtn").gameObject.SendMessage("OnClick");
        ApolloLoopback.Sent.Clear();
        Transform page = BuySteelDialog.Instance.transform.Find("Buy");

        page.Find("BuyFive").gameObject.SendMessage("OnClick");
        Assert.Equal("今日剩余购买次数不足", Notice());
        NoneSent(CS_CMD_TYPE.CS_CMD_BATTLE);

        page.Find("BuyOne").gameObject.SendMessage("OnClick");
        Assert.Equal(1, Next(CS_CMD_TYPE.CS_CMD_BATTLE).stBody.stBattle.stBattleData.stOneVsN.stData.stBuyTicket.bBuyTicketCount);
        body = Body(CS_CMD_TYPE.CS_CMD_BATTLE);
        body.stBattle.chOp = (sbyte)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN;
        body.stBattle.stBattleData.construct((long)CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_ONEVSN);
        body.stBattle.stBattleData.stOneVsN.bOpType = (byte)CS_ONEVSN_OP_TYPE.BUY_TICKET;
        body.stBattle.stBattleData.stOneVsN.stData.construct((long)CS_ONEVSN_OP_TYPE.BUY_TICKET);
        OneVsNBaseUIDataS bought = body.stBattle.stBattleData.stOneVsN.stData.stBuyTicket;
        bought.bTodayMaxCount = 1;
        bought.bTodayPayCount = 3;
        bought.bVipMaxCanPayCount = 3;
        Serve(CS_CMD_TYPE.CS_CMD_BATTLE, body);
        Assert.Equal("成功购买了1次挑战次数", Notice());
        Assert.Equal("今日挑战次数0/1", arena.Find("LeftTimes").GetComponent<UILabel>().text);

        page.Find("BuyOne").gameObject.SendMessage("OnClick");
        Assert.Equal("今日购买挑战次数已用完", Notice());
        NoneSent(CS_CMD_TYPE.CS_CMD_BATTLE);
    }

    // The same cell pressed again, after its release put the tip back under the GUI root, shows
    // the tip beside the cell again, where the first press put it.
    [Fact]
    public void PressingTheSameItemTwiceShowsItsTipBesideItBothTimes()
    {
        GameObject go = TipCell();
        ItemTipPanel tip = GUIControl.instance.ItemTip;

        go.SendMessage("OnPress", true);
        Assert.Same(go.transform, tip.transform.parent);
        Vector3 beside = tip.transform.localPosition;
        go.SendMessage("OnPress", false);
        Assert.Same(GUIControl.instance.transform, tip.transform.parent);

        go.SendMessage("OnPress", true);
        Assert.True(tip.gameObject.activeSelf);
        Assert.Same(go.transform, tip.transform.parent);
        Assert.Equal(beside, tip.transform.localPosition);
    }
}
