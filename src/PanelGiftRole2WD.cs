
// 角色礼包：飞机1
public class PanelGiftRole2WD : PanelGift
{
    public const string panelName = "PanelGiftRole2WD";

    public static PanelGiftRole2WD self;

    /// <summary>
    /// True once GameDataSave reports plane index 1 owned, which a successful Role2_WD purchase
    /// grants through PaymentConfig.GetItemGift; ShowGiftBox uses this to hide its box.
    /// </summary>
    public static bool CheckBuy()
    {
        return GameDataSave.BeHas(RoleType.T_Plane, 1);
    }

    public static void OpenPanel(bool gamesuccesspop, System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftRole2WD>();
        self.openPanel(ItemEnum.Role2_WD, successAction);
    }
}
