// The prefabs of the city menus' panels (shop, bag, gold and stamina, recharge, mail, check-in, settings, GM, lottery), loaded by path.
using UnityEngine;

public static partial class Scenes
{
    static void RegisterCityMenus()
    {
        RegisterMenuShop();
        RegisterMenuBag();
        RegisterMenuGoldAndStamina();
        RegisterMenuRecharge();
        RegisterMenuMail();
        RegisterMenuCheckIn();
        RegisterMenuSettingsAndGM();
        RegisterMenuLottery();
    }

    // An item's cell: icon, count, name, quality frame, fragment mark and new mark.
    static ItemCell MenuItemCell(ItemCell cell)
    {
        Transform t = cell.transform;
        cell.Icon = Widget<UISprite>("Icon", t);
        cell.NumberGo = Make("Num", t, GuiLayer);
        cell.Number = Widget<UILabel>("Label", cell.NumberGo.transform);
        cell.Name = Widget<UILabel>("Name", t);
        cell.QualityFrame = Widget<UISprite>("Frame", t);
        cell.Fragment = Widget<UISprite>("Fragment", t);
        cell.newArrive = Make("New", t, GuiLayer);
        return cell;
    }

    // A goods cell: its money, price, name, count, description, icon, quality and sold-out mark.
    static ShopItem MenuGoodsCell(ShopItem item)
    {
        Transform t = item.transform;
        item.moneyIcon = Widget<UISprite>("Money", t);
        item.priceLabel = Widget<UILabel>("Price", t);
        item.itemNameLabel = Widget<UILabel>("Name", t);
        item.itemNumLabel = Widget<UILabel>("Num", t);
        item.itemDescLabel = Widget<UILabel>("Desc", t);
        item.itemIcon = Widget<UISprite>("Icon", t);
        item.qualityFrame = Widget<UISprite>("Quality", t);
        item.soldOutIcon = Widget<UISprite>("SoldOut", t);
        return item;
    }

    static void RegisterMenuShop()
    {
        // The mall's goods cell (ShopMainUI pools twelve; their click is set by the shop).
        Prefab("Prefabs/GUI/ShopItem", go => MenuGoodsCell(go.AddComponent<ShopItem>()));

        // GUIState.SHOP: ShopMainUI with the arms mall's four tabs and the exchange mall's two, the goods grid,
        // the refresh time and button, the buy window, the refresh window (RefreshShop) and the score of the mall.
        Prefab("Prefabs/GUI/Panel - Shop", go =>
        {
            var shop = go.AddComponent<ShopMainUI>();
            shop.title = Widget<UILabel>("Title", go.transform);
            shop.tabGroup = new GameObject[2];
            int[] tabs = { 4, 2 };
            for (int m = 0; m < tabs.Length; m++)
            {
                shop.tabGroup[m] = Make("Tabs" + (m + 1), go.transform, GuiLayer);
                for (int t = 0; t < tabs[m]; t++) Tab("Tab" + t, shop.tabGroup[m].transform, 10 + m, t, shop.OnTabActive);
            }
            shop.grid = Widget<UIGrid>("Grid", go.transform);
            shop.refresh = Make("Refresh", go.transform, GuiLayer);
            shop.refreshTimeLabel = Widget<UILabel>("Time", shop.refresh.transform);
            shop.refreshMoneyIcon = Widget<UISprite>("Money", shop.refresh.transform);
            Button("RefreshBtn", shop.refresh.transform, shop.OnOpenRefreshWindow);

            shop.buyWindow = MenuGoodsCell(Widget<ShopItem>("BuyWindow", go.transform));
            Button("BuyBtn", shop.buyWindow.transform, shop.OnClickBuyBtn);
            Button("Close", shop.buyWindow.transform, shop.CloseBuyWindow);

            var refresh = Widget<RefreshShop>("RefreshWindow", go.transform);
            shop.refreshWindow = refresh.gameObject;
            refresh.refreshPart = Make("RefreshPart", refresh.transform, GuiLayer);
            refresh.refreshInUse = Make("InUse", refresh.refreshPart.transform, GuiLayer);
            refresh.refreshCostLabel = Widget<UILabel>("Cost", refresh.refreshInUse.transform);
            refresh.refreshCountLabel = Widget<UILabel>("Count", refresh.refreshInUse.transform);
            Button("Confirm", refresh.refreshInUse.transform, shop.OnClickRefreshConfirm);
            refresh.refreshUseOut = Make("UseOut", refresh.refreshPart.transform, GuiLayer);
            refresh.useOutNextVIP = Widget<UILabel>("NextVIP", refresh.refreshUseOut.transform);
            Button("VIP", refresh.refreshUseOut.transform, shop.GoToVIPRecharge);
            refresh.reachMaxPart = Make("ReachMax", refresh.transform, GuiLayer);
            refresh.m_ScoreIcon = Widget<UISprite>("Icon", refresh.transform);
            Button("Cancel", refresh.transform, shop.OnClickRefreshCancel);
            refresh.gameObject.SetActive(false);

            shop.gameScore = Make("GameScore", go.transform, GuiLayer);
            shop.gameScoreIcon = Widget<UISprite>("Icon", shop.gameScore.transform);
            shop.gameScoreCount = Widget<UILabel>("Count", shop.gameScore.transform);
        });
    }

    static void RegisterMenuBag()
    {
        // An item's cell in the bag, the item windows, tips, the milestone preview, mail attachments and box
        // loot: ItemCell hidden until its data comes, and a button the bag adds its click to.
        Prefab("Prefabs/GUI/Items/PackItem", go =>
        {
            go.AddComponent<UIButton>();
            MenuItemCell(go.AddComponent<ItemCell>());
        });

        // GUIState.ITEMS: ItemsPanel with its five tabs, the scrolled grid, the empty mark and the return
        // button, and UIItem's windows: the description (detail and sell buttons), the detail (ItemDetailInfo
        // lists the item's sources) and the sell window.
        Prefab("Prefabs/GUI/Panel - Items", go =>
        {
            var panel = go.AddComponent<ItemsPanel>();
            panel.scrollView = Widget<UIScrollView>("Scroll", go.transform);
            panel.Grid = Widget<UIGrid>("Grid", panel.scrollView.transform);
            panel.EmptyBK = Make("Empty", go.transform, GuiLayer);
            for (int t = 0; t < 5; t++)
            {
                var tab = Tab("Tab" + t, go.transform, 20, t, panel.OnTabActive);
                if (t == 0) panel.WholeToggle = tab;
            }
            Button("Button Return", go.transform, panel.OnReturnClicked);

            var ui = go.AddComponent<UIItem>();
            ui.CharacterTip = Make("Tank", go.transform, GuiLayer);
            ui.descWindow = Make("Desc", go.transform, GuiLayer);
            ui.detailButtonInDescWindow = Widget<UIButton>("Detail", ui.descWindow.transform);
            ui.sellButtonInDescWindow = Widget<UIButton>("Sell", ui.descWindow.transform);
            ui.funcBKInDescWindow = Widget<UISprite>("FuncBK", Make("Func", ui.descWindow.transform, GuiLayer).transform);
            ui.nameLabelInDescWindow = Widget<UILabel>("Name", ui.descWindow.transform);
            ui.funcLabelInDescWindow = Widget<UILabel>("FuncDesc", ui.descWindow.transform);
            ui.descLabelInDescWindow = Widget<UILabel>("Desc", ui.descWindow.transform);
            ui.unitPriceLabelInDescWindow = Widget<UILabel>("Price", ui.descWindow.transform);
            ui.detailWindow = Make("Detail", go.transform, GuiLayer);
            ui.hideButtonInDetailWindow = Widget<UIButton>("Hide", ui.detailWindow.transform);
            ui.infoInDetailWindow = Widget<ItemDetailInfo>("Info", ui.detailWindow.transform);
            ui.sellWindow = Make("SellWindow", go.transform, GuiLayer);
            ui.hideButtonInSellWindow = Widget<UIButton>("Hide", ui.sellWindow.transform);
            ui.addButtonInSellWindow = Widget<UIButton>("Add", ui.sellWindow.transform);
            ui.reduceButtonInSellWindow = Widget<UIButton>("Reduce", ui.sellWindow.transform);
            ui.sellButtonInSellWindow = Widget<UIButton>("Sell", ui.sellWindow.transform);
            ui.unitPriceLabelInSellWindow = Widget<UILabel>("Unit", ui.sellWindow.transform);
            ui.totalPriceLabelInSellWindow = Widget<UILabel>("Total", ui.sellWindow.transform);
            ui.sellCountLabelInSellWindow = Widget<UILabel>("Count", ui.sellWindow.transform);
        });

        // An item detail's list (its sources, the tanks or arms it fits): title, background and grid.
        Prefab("Prefabs/GUI/Items/ItemDetailList", go =>
        {
            var list = go.AddComponent<ItemDetailList>();
            list.title = Widget<UILabel>("Title", go.transform);
            list.BackGround = Widget<UISprite>("Bk", go.transform);
            list.Grid = Widget<UIGrid>("Grid", go.transform);
        });

        // A row of that list (its click goes to ItemDetailCell itself): name and icon.
        Prefab("Prefabs/GUI/Items/ItemDetailCell", go =>
        {
            var cell = go.AddComponent<ItemDetailCell>();
            cell.nameLab = Widget<UILabel>("Name", go.transform);
            cell.icon = Widget<UISprite>("Icon", go.transform);
        });
    }

    static void RegisterMenuGoldAndStamina()
    {
        // GUIState.BUYGOLD: BuyGold (its debug label off) with the next purchase's cost and gold, the purchases
        // left, the buy button, the next VIP level once used up, and the cancel and recharge buttons.
        Prefab("Prefabs/GUI/Panel - BuyGold", go =>
        {
            var ui = go.AddComponent<BuyGold>();
            ui.bLog = false;
            ui.diamond = Widget<UILabel>("Diamond", go.transform);
            ui.gold = Widget<UILabel>("Gold", go.transform);
            ui.LeftTime = Widget<UILabel>("LeftTime", go.transform);
            ui.Normal = Make("Normal", go.transform, GuiLayer);
            ui.InUse = Make("InUse", ui.Normal.transform, GuiLayer);
            Button("Buy", ui.InUse.transform, ui.BuyOnce);
            ui.UseOut = Make("UseOut", ui.Normal.transform, GuiLayer);
            ui.nextVIPLevel = Widget<UILabel>("NextVIP", ui.UseOut.transform);
            Button("Recharge", ui.UseOut.transform, ui.GotoRecharge);
            ui.ReachMax = Make("ReachMax", go.transform, GuiLayer);
            Button("Cancel", go.transform, ui.Cancel);
        });

        // BuyPower's stamina dialog: BuyPowerUI with the purchase part (cost, buy button), the VIP part
        // (next level, recharge button), the purchases counted and a cancel button.
        Prefab("Prefabs/GUI/Panel - BuyPower", go =>
        {
            var ui = go.AddComponent<BuyPowerUI>();
            ui.m_BuyPanel.m_BuyPanel = Make("Buy", go.transform, GuiLayer);
            ui.m_BuyPanel.m_LabDesc = Widget<UILabel>("Desc", ui.m_BuyPanel.m_BuyPanel.transform);
            ui.m_BuyPanel.m_LabDiamond = Widget<UILabel>("Diamond", ui.m_BuyPanel.m_BuyPanel.transform);
            Button("BuyBtn", ui.m_BuyPanel.m_BuyPanel.transform, ui.OnClickBuy);
            ui.m_VipPanel.m_VipPanel = Make("Vip", go.transform, GuiLayer);
            ui.m_VipPanel.m_LabVipLevel = Widget<UILabel>("Level", ui.m_VipPanel.m_VipPanel.transform);
            Button("Recharge", ui.m_VipPanel.m_VipPanel.transform, ui.OnClickGoRecharge);
            ui.m_LabTimes = Widget<UILabel>("Times", go.transform);
            Button("Cancel", go.transform, ui.OnClickCancel);
        });
    }

    static void RegisterMenuRecharge()
    {
        // A recharge offer (VIPRecharge adds its click to the button): the diamonds' icon, count, bonus tip
        // and price, or the month card's paid, free and sold-out marks.
        Prefab("Prefabs/GUI/RechargeItem", go =>
        {
            go.AddComponent<UIButton>();
            var item = go.AddComponent<RechargeItem>();
            item.NonMonthCharge = Make("Diamonds", go.transform, GuiLayer);
            item.Icon = Widget<UISprite>("Icon", item.NonMonthCharge.transform);
            item.Count = Widget<UILabel>("Count", item.NonMonthCharge.transform);
            item.TipGo = Make("Tip", item.NonMonthCharge.transform, GuiLayer);
            item.TipInfo = Widget<UILabel>("Info", item.TipGo.transform);
            item.Price = Widget<UILabel>("Price", item.NonMonthCharge.transform);
            item.MonthCharge = Make("MonthCard", go.transform, GuiLayer);
            item.MonthPaidCharge = Make("Paid", item.MonthCharge.transform, GuiLayer);
            item.MonthFreeCharge = Make("Free", item.MonthCharge.transform, GuiLayer);
            item.SoldOut = Make("SoldOut", item.MonthCharge.transform, GuiLayer);
        });

        // GUIState.VIPRECHARGE (and every battle HUD's copy): VIPRecharge with the offers' grid and the
        // privilege pages, their tabs, VIPPrivilege (level, progress, the pages' level, text and arrows, the
        // level-up notice and its close), and the back button, hidden but in a battle.
        Prefab("Prefabs/GUI/Panel - VIPRecharge", go =>
        {
            var ui = go.AddComponent<VIPRecharge>();
            ui.RechargeGo = Make("Recharge", go.transform, GuiLayer);
            ui.RechargeGrid = Widget<UIGrid>("Grid", ui.RechargeGo.transform);
            ui.PrivilegeGo = Make("Privilege", go.transform, GuiLayer);
            Button("RechargeTab", go.transform, ui.ShowRecharge);
            Button("PrivilegeTab", go.transform, ui.ShowPrivilege);

            var priv = Widget<VIPPrivilege>("VIP", go.transform);
            ui.vipPriv = priv;
            priv.curVIPLevel = Widget<UILabel>("Cur", priv.transform);
            priv.nextLevelGo = Make("Next", priv.transform, GuiLayer);
            priv.nextVIPLevel = Widget<UILabel>("Level", priv.nextLevelGo.transform);
            priv.nextLevelCloseGo = Make("Max", priv.transform, GuiLayer);
            priv.progLabel = Widget<UILabel>("Progress", priv.transform);
            priv.rechargeSlider = Widget<UISlider>("Slider", priv.transform);
            priv.VIPLevel = Widget<UILabel>("PageLevel", ui.PrivilegeGo.transform);
            priv.privilegeInfo = Widget<UILabel>("PageInfo", ui.PrivilegeGo.transform);
            priv.leftArrow = Button("Left", ui.PrivilegeGo.transform, priv.ShowPreLevelInfo).gameObject;
            priv.rightArrow = Button("Right", ui.PrivilegeGo.transform, priv.ShowNextLevelInfo).gameObject;
            priv.VIPLevelUpGo = Make("LevelUp", go.transform, GuiLayer);
            priv.VIPUpLevelNum = Widget<UILabel>("Num", priv.VIPLevelUpGo.transform);
            priv.VIPUpLevelDesc = Widget<UILabel>("Desc", priv.VIPLevelUpGo.transform);
            Button("Close", priv.VIPLevelUpGo.transform, priv.HideVIPLevelUp);

            ui.backBtn = Button("Back", go.transform, ui.OnHideSelf).gameObject;
            ui.backBtn.SetActive(false);
        });
    }

    static void RegisterMenuMail()
    {
        // A mail's cell in the list (MailUI sets its click): status, title, sender, time and validity.
        Prefab("Prefabs/GUI/MailItem", go =>
        {
            var cell = go.AddComponent<MailCell>();
            cell.UIStatusImg = Widget<UISprite>("Status", go.transform);
            cell.mailTitle = Widget<UILabel>("Title", go.transform);
            cell.senderName = Widget<UILabel>("Sender", go.transform);
            cell.mailTime = Widget<UILabel>("Time", go.transform);
            cell.validTime = Widget<UILabel>("Valid", go.transform);
        });

        // GUIState.MAIL: MailUI (the player's mail, not the test mails) with the list, its counters and empty
        // marks, and the read pane MailReadPanel: the collect and delete buttons, the texts for no, one and two
        // kinds of attachment, each amount's attachment with its label, the items' grid and the scrollbar.
        Prefab("Prefabs/GUI/Panel - Mail", go =>
        {
            var ui = go.AddComponent<MailUI>();
            ui.Test = false;
            ui.mailScrollView = Widget<UIScrollView>("List", go.transform);
            ui.mailGrid = Widget<UIGrid>("Grid", ui.mailScrollView.transform);
            ui.mailListGo = ui.mailScrollView.gameObject;
            ui.emptyMailListGo = Make("NoMail", go.transform, GuiLayer);
            ui.mailCount = Widget<UILabel>("Count", go.transform);
            ui.unReadCount = Widget<UILabel>("Unread", go.transform);
            ui.emptyContentGo = Make("NoContent", go.transform, GuiLayer);

            var read = Widget<MailReadPanel>("Read", go.transform);
            ui.mailReadPanel = read;
            read.btnGet = Button("btnGet", read.transform, read.FetchMailAcc).gameObject;
            read.btnDel = Button("btnDel", read.transform, read.DelMail).gameObject;
            read.divideLine = Make("divideLine", read.transform, GuiLayer);
            GameObject Amount(string name)
            {
                var acc = Make(name, read.transform, GuiLayer);
                Widget<UILabel>("Label", acc.transform);
                return acc;
            }
            read.accMisc = Make("accMisc", read.transform, GuiLayer);
            read.accPhysics = Amount("accPhysics");
            read.accGold = Amount("accGold");
            read.accDiamond = Amount("accDiamond");
            read.accXP = Amount("accXP");
            read.accPVPScore = Amount("accPVPScore");
            read.accFortScore = Amount("accFortScore");
            read.textGoWithNoAcc = Widget<UILabel>("Text0", read.transform).gameObject;
            read.textGoWith1Acc = Widget<UILabel>("Text1", read.transform).gameObject;
            read.textGoWith2Acc = Widget<UILabel>("Text2", read.transform).gameObject;
            read.accItemGrid = Widget<UIGrid>("Items", read.transform);
            read.scrollbar = Widget<UIScrollBar>("Bar", read.transform);
            read.scrollbar.foregroundWidget = Widget<UIWidget>("Fg", read.scrollbar.transform);
        });
    }

    static void RegisterMenuCheckIn()
    {
        // A day of the month: AwardItem with its signed and VIP marks and VIP level, and its award's cell "Item".
        Prefab("Prefabs/GUI/CheckIn/AwardItem", go =>
        {
            var day = go.AddComponent<AwardItem>();
            day.m_HasGetAward = Make("Got", go.transform, GuiLayer);
            day.m_Vip = Make("Vip", go.transform, GuiLayer);
            day.m_VipLevel = Widget<UISprite>("VipLevel", go.transform);
            var cell = Widget<ItemCell>("Item", go.transform);
            cell.Number = Widget<UILabel>("Num", cell.transform);
        });

        // A milestone: GrandTotalCheckIn with its days, icon, claimed mark and effect; its click opens the preview.
        Prefab("Prefabs/GUI/CheckIn/GrandTotalItem", go =>
        {
            var item = go.AddComponent<GrandTotalCheckIn>();
            item.m_LabDays = Widget<UILabel>("Days", go.transform);
            item.m_Icon = Widget<UISprite>("Icon", go.transform);
            item.m_HasGetPic = Widget<UISprite>("Got", go.transform);
            item.m_Effect = Make("Effect", go.transform, GuiLayer);
            go.AddComponent<UIButton>().onClick.Add(new EventDelegate(item.OnClickItem));
        });

        // GUIState.CHECKIN: CheckIn with the month's days (seven a row) and their scrollbar, the milestones,
        // the days signed, the make-ups left, the title, and the sign-in and make-up buttons.
        Prefab("Prefabs/GUI/Panel - CheckIn", go =>
        {
            var checkIn = go.AddComponent<CheckIn>();
            checkIn.m_scrollView = Widget<UIScrollView>("Days", go.transform);
            var days = Widget<UIGrid>("Grid", checkIn.m_scrollView.transform);
            days.maxPerLine = 7;
            checkIn.m_listGrid = days.gameObject;
            checkIn.m_ScrollBar = Widget<UIScrollBar>("Bar", go.transform);
            checkIn.m_scrollViewAward = Widget<UIScrollView>("Milestones", go.transform);
            checkIn.m_listGridAward = Widget<UIGrid>("Grid", checkIn.m_scrollViewAward.transform).gameObject;
            checkIn.m_SigeTime = Widget<UILabel>("Signed", go.transform);
            checkIn.m_LeftTime = Widget<UILabel>("ResignLeft", go.transform);
            checkIn.m_Title = Widget<UILabel>("Title", go.transform);
            Button("CheckInBtn", go.transform, checkIn.OnClickCheckIn);
            Button("ResignBtn", go.transform, checkIn.OnClickRetroactive);
        });

        // GUIState.AWARDGET, a milestone's preview: AwardGetUI with the awards' scrolled grid (PackItem cells),
        // the tip, the claim button and a close button.
        Prefab("Prefabs/GUI/CheckIn/Panel - CheckInAward", go =>
        {
            var award = go.AddComponent<AwardGetUI>();
            award.m_scrollView = Widget<UIScrollView>("Scroll", go.transform);
            award.m_listGrid = Widget<UIGrid>("Grid", award.m_scrollView.transform);
            award.m_LabTips = Widget<UILabel>("Tips", go.transform);
            award.m_Button = Button("GetBtn", go.transform, award.OnSendGetMsg).gameObject;
            Button("Close", go.transform, award.OnCloseWindow);
        });
    }

    static void RegisterMenuSettingsAndGM()
    {
        // GUIState.GAMESETTING: GameSetting with the music and sound sliders, the two move modes, the three
        // quality levels, the grid toggle and the logout button.
        Prefab("Prefabs/GUI/Panel - GameSettings", go =>
        {
            var setting = go.AddComponent<GameSetting>();
            setting.MusicVolume = Widget<UISlider>("Music", go.transform);
            setting.MusicVolume.onChange.Add(new EventDelegate(setting.UpdateMusicVolume));
            setting.SoundVolume = Widget<UISlider>("Sound", go.transform);
            setting.SoundVolume.onChange.Add(new EventDelegate(setting.UpdateSoundVolume));
            setting.OperationModes = new UIToggle[2];
            for (int i = 0; i < setting.OperationModes.Length; i++)
                setting.OperationModes[i] = Tab("Move" + i, go.transform, 30, i, setting.OnOperationActive);
            setting.QualityLevel = new UIToggle[3];
            for (int i = 0; i < setting.QualityLevel.Length; i++)
                setting.QualityLevel[i] = Tab("Quality" + i, go.transform, 31, i, setting.OnQualityActive);
            setting.ShowGrid = Widget<UIToggle>("ShowGrid", go.transform);
            setting.ShowGrid.optionCanBeNone = true;
            setting.ShowGrid.onChange.Add(new EventDelegate(setting.OnShowGridActive));
            Button("Logout", go.transform, setting.Logout);
        });

        // GUIState.GM: GMUIEvents with the command's input field and label, the result, the "Ping" label (a ping every 2 s
        // while the console is open, its round trip shown), and the submit and back buttons.
        Prefab("Prefabs/GUI/Panel - GM", go =>
        {
            var gm = go.AddComponent<GMUIEvents>();
            var input = Widget<UISprite>("Input", go.transform);
            gm.InputLab = Widget<UILabel>("Label", input.transform);
            input.gameObject.AddComponent<UIInput>().label = gm.InputLab;
            gm.ResultLab = Widget<UILabel>("Result", go.transform);
            Widget<UILabel>("Ping", go.transform).gameObject.AddComponent<Ping>();
            Button("Submit", go.transform, gm.OnClickSubmitGM);
            Button("Back", go.transform, gm.OnClickBackToMenu);
        });
    }

    // A draw's result dialog: LotteryLoot with the box's opening effect (its clip's event shows the loot and
    // lets the next draw through), its loot cells (filled before they first show, so they keep their item at
    // waking), and the bottom with the price, confirm and rebuy buttons.
    static GameObject LotteryResult(string name, Transform parent, int cells)
    {
        var go = Make(name, parent, GuiLayer);
        var loot = go.AddComponent<LotteryLoot>();
        loot.OpenLootEffect = Make("OpenEffect", go.transform, GuiLayer);
        ClipEvents(loot.OpenLootEffect, go.transform, "OpenLootEffectEnd");
        loot.LootItems = Make("Items", go.transform, GuiLayer);
        loot.LootItemList = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < cells; i++)
        {
            var cell = MenuItemCell(Widget<ItemCell>("Item" + i, loot.LootItems.transform));
            cell.ResetAtAwake = false;
            loot.LootItemList.Add(cell.gameObject);
        }
        loot.BottomGroup = Make("Bottom", go.transform, GuiLayer);
        loot.PriceLab = Widget<UILabel>("Price", loot.BottomGroup.transform);
        loot.MoneySpr = Widget<UISprite>("Money", loot.BottomGroup.transform);
        Button("ConfirmBtn", loot.BottomGroup.transform, loot.QuitThisDlg);
        Button("RebuyBtn", loot.BottomGroup.transform, loot.OnClickRebuyBtn);
        go.SetActive(false);
        return go;
    }

    // A hot item of the super box, filled as the panel shows, before the cell wakes.
    static GameObject LotteryHotItem(string name, Transform parent)
    {
        var cell = MenuItemCell(Widget<ItemCell>(name, parent));
        cell.ResetAtAwake = false;
        return cell.gameObject;
    }

    static void RegisterMenuLottery()
    {
        // GUIState.LOTTERY: LotteryUI with the bronze ("SmallBox") and gold ("BigBox") boxes under "Lottery"
        // (each: free times, one draw's button, label, mark and price, ten draws' button and price), the super
        // box with its price and hot items, and the single, ten and soul result dialogs.
        Prefab("Prefabs/GUI/Activity/Panel - Lottery", go =>
        {
            var ui = go.AddComponent<LotteryUI>();
            var boxes = Make("Lottery", go.transform, GuiLayer);

            ui.SmallBoxGo = Make("SmallBox", boxes.transform, GuiLayer);
            ui.SmallTimesLab = Widget<UILabel>("Times", ui.SmallBoxGo.transform);
            var smallOne = Make("BuyOne", ui.SmallBoxGo.transform, GuiLayer);
            var smallBuy = Button("BuyBtn", smallOne.transform, ui.OnClickSingleSmallBox);
            ui.SmallBuyBtnLab = Widget<UILabel>("Label", smallBuy.transform);
            ui.SmallBuyBtnMark = Widget<UISprite>("Mark", smallBuy.transform);
            ui.SmallOnePriceLab = Widget<UILabel>("Price", smallOne.transform);
            var smallTen = Make("BuyTen", ui.SmallBoxGo.transform, GuiLayer);
            Button("BuyBtn", smallTen.transform, ui.OnClickBatchSmallBox);
            ui.SmallTenPriceLab = Widget<UILabel>("Price", smallTen.transform);

            ui.BigBoxGo = Make("BigBox", boxes.transform, GuiLayer);
            ui.BigTimesLab = Widget<UILabel>("Times", ui.BigBoxGo.transform);
            var bigOne = Make("BuyOne", ui.BigBoxGo.transform, GuiLayer);
            var bigBuy = Button("BuyBtn", bigOne.transform, ui.OnClickSingleBigBox);
            ui.BigBuyBtnLab = Widget<UILabel>("Label", bigBuy.transform);
            ui.BigBuyBtnMark = Widget<UISprite>("Mark", bigBuy.transform);
            ui.BigOnePriceLab = Widget<UILabel>("Price", bigOne.transform);
            var bigTen = Make("BuyTen", ui.BigBoxGo.transform, GuiLayer);
            Button("BuyBtn", bigTen.transform, ui.OnClickBatchBigBox);
            ui.BigTenPriceLab = Widget<UILabel>("Price", bigTen.transform);

            ui.SuperBoxGo = Make("SuperBox", boxes.transform, GuiLayer);
            Button("BuyBtn", ui.SuperBoxGo.transform, ui.OnClickSuperBox);
            ui.SuperPriceLab = Widget<UILabel>("Price", ui.SuperBoxGo.transform);
            ui.WeekHotItem = LotteryHotItem("WeekHot", ui.SuperBoxGo.transform);
            ui.DayHotItem = new GameObject[3];
            for (int i = 0; i < ui.DayHotItem.Length; i++) ui.DayHotItem[i] = LotteryHotItem("DayHot" + i, ui.SuperBoxGo.transform);

            ui.SingleLootResult = LotteryResult("SingleLoot", go.transform, 1);
            ui.MultLootResult = LotteryResult("MultLoot", go.transform, 10);
            ui.SoulLootResult = LotteryResult("SoulLoot", go.transform, 10);
        });
    }
}
