/*
 * Prices pay points and grants their rewards. The price table's keys mix eItemType and ItemEnum
 * values cast to int, so two equal values would share one entry, the later one winning.
 * GetItemGift grants a bought item: roles through GameDataSave, VIP and gift flags through their
 * setters, and YSQ as 30 × num of item 1. Unlisted ids grant nothing.
 */
using System.Collections.Generic;

public static class PaymentConfig
{
    //计费点价格（元）
    static readonly Dictionary<int, float> prices = new Dictionary<int, float>
    {
        [(int)eItemType.Max1] = 10, [(int)eItemType.property1] = 6, [(int)eItemType.property2] = 18,
        [(int)eItemType.property3] = 2, [(int)eItemType.property4] = 12,
        [(int)ItemEnum.Gold_VIP] = 15, [(int)ItemEnum.Diamond_VIP] = 30,
        [(int)ItemEnum.Role1_CJ] = 6, [(int)ItemEnum.Role2_WD] = 8, [(int)ItemEnum.Role5_HJ] = 20,
        [(int)ItemEnum.QGLW] = 0.1f, [(int)ItemEnum.LHQ] = 0.5f, [(int)ItemEnum.YSQ] = 1,
    };

    public static LPayItem GetPayConfigItem(int payId, int num, DealPayReason reason, bool beShow = false)
    {
        // Price times num, e.g. Role2_WD with num 2 gives 16; an id missing from the table throws
        // KeyNotFoundException.
        return new LPayItem { priceInRMB = prices[payId] * num };
    }

    //发放买到的礼包
    public static void GetItemGift(int itemId, int num)
    {
        switch ((ItemEnum)itemId)
        {
            case ItemEnum.Role1_CJ: GameDataSave.BuyRole(RoleType.T_Tank, 1); break;
            case ItemEnum.Role2_WD: GameDataSave.BuyRole(RoleType.T_Plane, 1); break;
            case ItemEnum.Gold_VIP: PanelVip.BuyVip(0, true); break;
            case ItemEnum.Diamond_VIP: PanelVip.BuyVip(1, true); break;
            case ItemEnum.QGLW: PanelGiftQGLW.beBuyGiftQGLW = true; break;
            case ItemEnum.LHQ: PanelGiftLHQ.beBuyGiftLHQ = true; break;
            case ItemEnum.YSQ: LItemManager.Instance.AddItem(1, 30 * num); break; //30 钻石
        }
    }
}
