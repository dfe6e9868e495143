/*
 * Drives a fresh game through text commands and checks the shop: its tabs, the prices shown,
 * buying with the in-game currency, billing, and the popups shown to simulated special users.
 * Host.Run returns a text dump of the scene, and assertions search it for object paths and quoted
 * labels. Each test begins with Shop(), so it starts from a new game. Tests that change
 * Data.self.isSimulateSpecialUser or Payment.GetInstance.answer set them back in finally, so later
 * tests see special-user mode off and payment answering FAIL.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    const string S = "Canvas/Shop/";

    /// <summary>
    /// Menu leaves the main menu showing. The 0.1 second wait lets the shop panel appear, and the
    /// returned dump shows it on the Gold tab.
    /// </summary>
    static string Shop()
    {
        TestGame.Menu();
        Host.Run("click Canvas/PanelMainMenu/BtnShop");
        return Host.Run("wait 0.1");
    }

    static int Count(int id) { return LItemManager.Instance.GetItem(id).Count; }

    [Fact]
    public void ShopOpensOnGoldAndTabsSwitch()
    {
        string s = Shop();
        Assert.Contains(S + "Gold/Pack0", s);
        Assert.DoesNotContain(S + "Diamond/", s);
        s = Host.Run("click " + S + "BtnDiamond");
        Assert.Contains(S + "Diamond/Pack0", s);
        Assert.DoesNotContain(S + "Gold/", s);
        Assert.Contains(S + "Gift/Gift0", Host.Run("click " + S + "BtnGift"));
        // The panel's BtnBack closes the shop. The generic "back" command also closes it, as the
        // following lines check.
        Assert.DoesNotContain("Canvas/Shop", Host.Run("click " + S + "BtnBack"));
        Assert.Contains("Canvas/PanelMainMenu", Host.Run("click Canvas/PanelMainMenu/BtnShop"));
        Assert.DoesNotContain("Canvas/Shop", Host.Run("back"));
    }

    [Fact]
    public void GoldBoughtWithDiamonds()
    {
        string s = Shop();
        Assert.Contains(S + "Gold/Pack2/Num \"20000\"", s);
        Assert.Contains(S + "Gold/Pack2/Price \"50\"", s);
        Host.Run("click " + S + "Gold/Pack2");
        // Item 1 pays the 50 price, going from 60 to 10, and gold goes from 5000 to 25000, which
        // adds the pack's 20000.
        Assert.Equal(10, Count(1));
        Assert.Equal(25000, Count(ItemID.GOLD));
    }

    [Fact]
    public void DiamondPacksShowTablePricesAndGoToBilling()
    {
        Shop();
        string s = Host.Run("click " + S + "BtnDiamond");
        Assert.Contains(S + "Diamond/Pack0/Num \"20\"", s);
        Assert.Contains(S + "Diamond/Pack0/Price \"2\"", s);
        Assert.Contains(S + "Diamond/Pack1/Price \"12\"", s);
        Host.Run("click " + S + "Diamond/Pack1");
        // Diamond packs go to billing and do not spend item 1. With the payment answer at FAIL,
        // the count stays at 60.
        Assert.Equal(60, Count(1));
    }

    [Fact]
    public void GiftListShowsPricesAndSpecialForm()
    {
        Shop();
        string s = Host.Run("click " + S + "BtnGift");
        Assert.Contains(S + "Gift/Gift0/Btn/Price \"6\"", s);
        Assert.Contains(S + "Gift/Gift3/Btn/Price \"30\"", s);
        Assert.Contains(S + "Gift/Gift4/Btn/Special \"特价", s);
        Assert.DoesNotContain(S + "Gift/Gift4/Btn/Price", s);
        Assert.DoesNotContain("Bought", s);
    }

    [Fact]
    public void GiftPopupShowsItsGiftAndBackCloses()
    {
        Shop();
        // In special-user mode, a diamond pack opens the PanelGiftNoNormal popup instead of
        // billing.
        Data.self.isSimulateSpecialUser = true;
        try
        {
            Host.Run("click " + S + "BtnDiamond");
            string s = Host.Run("click " + S + "Diamond/Pack1");
            Assert.Contains("Canvas/PanelGiftNoNormal/Text \"花费十二元购买钻石180\"", s);
            Assert.Contains("Canvas/PanelGiftNoNormal/Diamond12", s);
            Assert.DoesNotContain("PanelGiftNoNormal", Host.Run("click Canvas/PanelGiftNoNormal/BtnBack"));
        }
        finally { Data.self.isSimulateSpecialUser = false; }
    }

    [Fact]
    public void VipPopupShowsPriceAndBuysThroughBilling()
    {
        TestGame.Menu();
        Host.Run("click Canvas/PanelMainMenu/BtnStart");
        Host.Run("wait 1");
        Assert.Contains("Canvas/PanelVip/BtnGold", Host.Run("click Canvas/PanelSelectTank/BtnVip"));
        string s = Host.Run("click Canvas/PanelVip/BtnGold");
        Assert.Contains("Canvas/PanelVip_Gold/BtnYG/Price \"15\"", s);
        Assert.Contains("Canvas/PanelVip_Gold/BtnKS/Text \"黄金VIP，仅需15元\"", s);
        Host.Run("click Canvas/PanelVip_Gold/BtnYG");
        // The VIP purchase goes to billing too, so beBuyVip1 stays false while the payment answer
        // is FAIL.
        Assert.False(PanelVip.beBuyVip1);
        Assert.DoesNotContain("PanelVip_Gold", Host.Run("back"));
        Assert.DoesNotContain("PanelVip", Host.Run("back"));
    }

    [Fact]
    public void DiamondsShortSpendNothingAndOpenTopUpTips()
    {
        Shop();
        // Pack3 costs more item 1 than the player holds, so the top-up tips panel opens instead.
        string s = Host.Run("click " + S + "Gold/Pack3");
        Assert.Contains("Canvas/PanelRMBTips", s);
        Host.Run("click Canvas/PanelRMBTips/BtnBuy");
        Host.Run("click " + S + "Gold/Pack0");
        // Neither click charged anything, so the counts are still at their starting 60 and 5000.
        Assert.Equal(60, Count(1));
        Assert.Equal(5000, Count(ItemID.GOLD));
        Assert.DoesNotContain("PanelRMBTips", Host.Run("click Canvas/PanelRMBTips/BtnBack"));
    }

    [Fact]
    public void PaidGiftMovesToTheBoughtEnd()
    {
        Shop();
        Host.Run("click " + S + "BtnGift");
        // A successful payment answer lets the gift purchases complete. The finally block restores
        // FAIL.
        Payment.GetInstance.answer = PayResultCode.SUCCEED;
        try
        {
            string s = Host.Run("click " + S + "Gift/Gift0/Btn");
            Assert.True(GameDataSave.BeHas(RoleType.T_Tank, 1));
            // The bought gift moves to the last slot, index 6, and shows Bought instead of a buy
            // button. Its image moves there with it.
            Assert.Contains(S + "Gift/Gift6/Bought", s);
            Assert.DoesNotContain(S + "Gift/Gift6/Btn", s);
            Assert.Equal("role1", PanelGameShop.self.giftScrollView.itemImgs[6].texture.name);
            s = Host.Run("click " + S + "Gift/Gift3/Btn");
            Assert.True(PanelGiftQGLW.beBuyGiftQGLW);
            Assert.DoesNotContain("Special \"", s);
            // Once Gift3 is bought, the special-form entry is gone. The second purchase takes slot
            // 5, just ahead of the first.
            Assert.Contains(S + "Gift/Gift5/Bought", s);
        }
        finally { Payment.GetInstance.answer = PayResultCode.FAIL; }
    }

    [Fact]
    public void SpecialUsersGetTheGiftPopupInsteadOfBilling()
    {
        Shop();
        Data.self.isSimulateSpecialUser = true;
        Payment.GetInstance.answer = PayResultCode.SUCCEED;
        try
        {
            // In special-user mode, even a gold pack opens the popup, and gold stays at 5000 until
            // a purchase is confirmed.
            string s = Host.Run("click " + S + "Gold/Pack0");
            Assert.Contains("Canvas/PanelGiftNoNormal/Text \"花费六元购买金币30000\"", s);
            Assert.Equal(5000, Count(ItemID.GOLD));
            Host.Run("click Canvas/PanelGiftNoNormal/BtnBack");
            Host.Run("click " + S + "BtnGift");
            s = Host.Run("click " + S + "Gift/Gift0/Btn");
            // The gift first opens its own confirmation panel and does not grant the tank. BtnBuy
            // grants it and moves the gift to the end.
            Assert.Contains("Canvas/PanelGiftRole1CJ", s);
            Assert.False(GameDataSave.BeHas(RoleType.T_Tank, 1));
            s = Host.Run("click Canvas/PanelGiftRole1CJ/BtnBuy");
            Assert.True(GameDataSave.BeHas(RoleType.T_Tank, 1));
            Assert.Contains(S + "Gift/Gift6/Bought", s);
        }
        finally
        {
            Data.self.isSimulateSpecialUser = false;
            Payment.GetInstance.answer = PayResultCode.FAIL;
        }
    }
}
