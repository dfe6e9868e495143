
// 角色礼包：坦克1
public class PanelGiftRole1CJ : PanelGift
{
    public const string panelName = "PanelGiftRole1CJ";

    public static PanelGiftRole1CJ self;

    /// <summary>
    /// True once GameDataSave reports tank index 1 owned, which a successful Role1_CJ purchase
    /// grants through PaymentConfig.GetItemGift; ShowGiftBox uses this to hide its box.
    /// </summary>
    public static bool CheckBuy()
    {
        return GameDataSave.BeHas(RoleType.T_Tank, 1);
    }

    public static void OpenPanel(bool gamesuccesspop, System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftRole1CJ>();
        self.openPanel(ItemEnum.Role1_CJ, successAction);
    }
}
