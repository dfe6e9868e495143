/*
 * BuildShop builds the whole shop UI under canvas, and every panel directly under canvas starts
 * inactive. The Shop panel has back and tab buttons wired to PanelGameShop, plus gold, diamond and
 * gift pages. It is followed by the special-user gift popup, two VIP popups made by one shared
 * builder, the VIP choice panel, five gift popups and the diamond-shortage tip. Each page fills
 * parallel arrays index by index, so entry i of the data, the buttons and the display parts all
 * describe the same pack.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// 商店（金币、钻石、礼包三页）、礼包弹窗、两个VIP弹窗、双VIP界面、各礼包界面、充值提示
static partial class UIScene
{
    static partial void BuildShop(Transform managers, Transform canvas)
    {
        // SpriteNumber 把数字写在同一物体的 Text 上
        SpriteNumber Num(Transform p, string name) { return Build.Label(p, name).gameObject.AddComponent<SpriteNumber>(); }
        // Builds a label of the form 特价 + price + 元 from the configured RMB price for one unit of
        // the item, looked up with the IAP reason.
        string Rmb(ItemEnum id) { return "特价" + PaymentConfig.GetPayConfigItem((int)id, 1, DealPayReason.IAP).priceInRMB + "元"; }
        // 弹窗：说明文字、购买、返回
        void Pop(Component p, string text, UnityAction buy, UnityAction back)
        {
            Build.Label(p.transform, "Text", text);
            Build.Btn(p.transform, "BtnBuy").onClick.AddListener(buy);
            Build.Btn(p.transform, "BtnBack").onClick.AddListener(back);
        }
        // Shared builder for both VIP popups. It creates the back, YG and KS buttons and returns
        // them through out parameters, then adds a VipGold whose beVIP1 flag tells the two popups
        // apart. The YG price is a SpriteNumber under its button and the KS price is a plain Text.
        void Vip(Transform p, bool vip1, out Button back, out Button yg, out Button ks)
        {
            back = Build.Btn(p, "BtnBack");
            yg = Build.Btn(p, "BtnYG");
            ks = Build.Btn(p, "BtnKS");
            var v = p.gameObject.AddComponent<VipGold>();
            v.beVIP1 = vip1;
            v.costNum_YG = Num(yg.transform, "Price");
            v.uiPriceTX_KS = Build.Label(ks.transform, "Text");
        }

        // The tab buttons route straight to PanelGameShop's own handlers, and each page is stored
        // in a shop field while it is created.
        var shop = Build.Add<PanelGameShop>(canvas, "Shop", false);
        Transform s = shop.transform;
        Build.Btn(s, "BtnBack").onClick.AddListener(shop.BtnBack);
        Build.Btn(s, "BtnGold").onClick.AddListener(shop.BtnGold);
        Build.Btn(s, "BtnDiamond").onClick.AddListener(shop.BtnDiamond);
        Build.Btn(s, "BtnGift").onClick.AddListener(shop.BtnGift);

        // 金币页：两档人民币，两档钻石（新玩家有 60 钻石）
        var gold = shop.goldScrollView = Build.Add<GoldScrollView>(s, "Gold", false);
        // Local factory for one gold pack. costNum stays 0 for the two RMB packs and holds the
        // diamond price for the others.
        GoldBuyData G(int num, PayTypeEnum type, ItemEnum id, int cost)
        {
            return new GoldBuyData { buyNum = num, costType = type, buyItemEnum = id, costNum = cost };
        }
        // Order matters: entries 0 and 1 are RMB packs and entries 2 and 3 are diamond packs,
        // which matches the i < 2 test below. For example, entry 2 gives 20000 gold for 50
        // diamonds.
        gold.goldBuyDatas = new[] { G(30000, PayTypeEnum.RMB, ItemEnum.Gold_6, 0), G(150000, PayTypeEnum.RMB, ItemEnum.Gold_18, 0),
            G(20000, PayTypeEnum.Diamond, ItemEnum.Gold_D1, 50), G(100000, PayTypeEnum.Diamond, ItemEnum.Gold_D2, 200) };
        gold.btnBuyTF = new Button[4];
        gold.showTF = new GoldScrollView.ShowCompentTF[4];
        for (int i = 0; i < 4; i++)
        {
            // Each button fills btnBuyTF[i] and is also the parent of that pack's icon, count and
            // price.
            Transform b = (gold.btnBuyTF[i] = Build.Btn(gold.transform, "Pack" + i)).transform;
            // For each pack exactly one price field is set, matching its costType. RMB packs get a
            // SpriteNumber in costNumSprite and a null costNumTX, and diamond packs get the
            // reverse.
            bool rmb = i < 2;
            Build.Img(b, "Icon").sprite = Build.Spr(rmb ? "rmb" : "diamond");
            gold.showTF[i] = new GoldScrollView.ShowCompentTF { buyNumTF = Num(b, "Num"), costType = gold.goldBuyDatas[i].costType,
                costNumSprite = rmb ? Num(b, "Price") : null, costNumTX = rmb ? null : Build.Label(b, "Price") };
        }

        // 钻石页：人民币购买
        var dia = shop.diamondScrollView = Build.Add<DiamondScrollView>(s, "Diamond", false);
        dia.diamondBuyDatas = new[] {
            new DiamondBuyData { buyNum = 20, costType = PayTypeEnum.RMB, buyItemEnum = ItemEnum.Diamond_2 },
            new DiamondBuyData { buyNum = 180, costType = PayTypeEnum.RMB, buyItemEnum = ItemEnum.Diamond_12 } };
        // Both diamond packs cost RMB, and unlike the gold page their price is always a
        // SpriteNumber.
        dia.btnBuyTF = new Button[2];
        dia.showTF = new DiamondScrollView.ShowCompentTF[2];
        for (int i = 0; i < 2; i++)
        {
            Transform b = (dia.btnBuyTF[i] = Build.Btn(dia.transform, "Pack" + i)).transform;
            dia.showTF[i] = new DiamondScrollView.ShowCompentTF { buyNumTF = Num(b, "Num"), costNumTX = Num(b, "Price") };
        }

        // 礼包页：7 个格子，GiftScrollView 按是否已买排列
        var gift = shop.giftScrollView = Build.Add<GiftScrollView>(s, "Gift", false);
        // These names label the textures in column order 0 to 6, so index i of itemImgSprs,
        // itemImgs, btnBuyTF, priceNum, alreadyBuyTF and columns all refer to one gift.
        string[] names = { "role1", "role2", "vip1", "vip2", "qglw", "lhq", "ysq" };
        gift.itemImgSprs = new Texture[7];
        gift.itemImgs = new RawImage[7];
        gift.btnBuyTF = new Button[7];
        gift.alreadyBuyTF = new Transform[7];
        gift.priceNum = new SpriteNumber[7];
        gift.columns = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            gift.itemImgSprs[i] = new Texture2D(1, 1) { name = names[i] };
            Transform c = (gift.columns[i] = Build.Node(gift.transform, "Gift" + i)).transform;
            gift.itemImgs[i] = Build.Add<RawImage>(c, "Img");
            gift.btnBuyTF[i] = Build.Btn(c, "Btn");
            gift.priceNum[i] = Num(gift.btnBuyTF[i].transform, "Price");
            gift.alreadyBuyTF[i] = Build.Label(c, "Bought", "已购买").transform;
        }
        // Both special-price labels are written once, at build time, from the payment config for
        // QGLW and LHQ.
        gift.specialpriceTF = Build.Label(gift.transform, "Special", Rmb(ItemEnum.QGLW)).transform;
        gift.specialLhqPriceTF = Build.Label(gift.transform, "SpecialLhq", Rmb(ItemEnum.LHQ)).transform;

        // 特殊用户的礼包弹窗
        var nn = Build.Add<PanelGiftNoNormal>(canvas, PanelGiftNoNormal.panelName, false);
        nn.buyText = Build.Label(nn.transform, "Text");
        nn.giftShows = new GameObject[5];
        // The order of giftShows is Max, Gold6, Gold18, Diamond2, Diamond12, and all five child
        // nodes are created active.
        string[] shows = { "Max", "Gold6", "Gold18", "Diamond2", "Diamond12" };
        for (int i = 0; i < 5; i++)
            nn.giftShows[i] = Build.Node(nn.transform, shows[i]);
        nn.btnBuyObj = Build.Btn(nn.transform, "BtnBuy").gameObject;
        nn.btnBackObj = Build.Btn(nn.transform, "BtnBack").gameObject;

        var vg = Build.Add<PanelVip_Gold>(canvas, PanelVip_Gold.panelName, false);
        // The out arguments write the three buttons straight into the panel's fields; true marks
        // this gold popup as VIP1, and the diamond popup below passes false.
        Vip(vg.transform, true, out vg.btnBack, out vg.btnVIP_YG, out vg.btnVIP_KS);
        var vd = Build.Add<PanelVip_Diamond>(canvas, PanelVip_Diamond.panelName, false);
        Vip(vd.transform, false, out vd.btnBack, out vd.btnVIP_YG, out vd.btnVIP_KS);

        // The choice panel's three buttons are wired to PanelVip's own handlers.
        var vip = Build.Add<PanelVip>(canvas, PanelVip.panelName, false);
        Build.Btn(vip.transform, "BtnGold").onClick.AddListener(vip.BtnVipGold);
        Build.Btn(vip.transform, "BtnDiamond").onClick.AddListener(vip.BtnVipDiamond);
        Build.Btn(vip.transform, "BtnBack").onClick.AddListener(vip.BtnBack);

        var r1 = Build.Add<PanelGiftRole1CJ>(canvas, PanelGiftRole1CJ.panelName, false);
        // Each popup object is named by its class's panelName and gets a fixed caption plus buy
        // and back buttons bound to that panel's own methods.
        Pop(r1, "坦克1号礼包", r1.BtnBuy, r1.BtnBack);
        var r2 = Build.Add<PanelGiftRole2WD>(canvas, PanelGiftRole2WD.panelName, false);
        Pop(r2, "飞机1号礼包", r2.BtnBuy, r2.BtnBack);
        var q = Build.Add<PanelGiftQGLW>(canvas, PanelGiftQGLW.panelName, false);
        Pop(q, "QGLW礼包", q.BtnBuy, q.BtnBack);
        var l = Build.Add<PanelGiftLHQ>(canvas, PanelGiftLHQ.panelName, false);
        Pop(l, "LHQ礼包", l.BtnBuy, l.BtnBack);
        var y = Build.Add<PanelGiftYSQ>(canvas, PanelGiftYSQ.panelName, false);
        Pop(y, "YSQ礼包", y.BtnBuy, y.BtnBack);
        var t = Build.Add<PanelRMBTips>(canvas, PanelRMBTips.panelName, false);
        Pop(t, "钻石不足，是否充值？", t.BtnBuy, t.BtnBack);
    }
}
