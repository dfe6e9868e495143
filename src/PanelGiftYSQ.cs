// 礼包 YSQ，可以一直买
public class PanelGiftYSQ : PanelGift
{
    public const string panelName = "PanelGiftYSQ";

    public static PanelGiftYSQ self;

    /// <summary>
    /// No bought flag: every successful purchase calls PaymentConfig.GetItemGift, which adds 30 of
    /// item 1 per pack.
    /// </summary>
    public static void OpenPanel(System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftYSQ>();
        self.openPanel(ItemEnum.YSQ, successAction);
    }
}
