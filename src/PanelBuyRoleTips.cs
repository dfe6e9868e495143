/*
 * Tip panel for buying one role. OpenPanel finds the panel through UiMgr on first use and caches
 * it in self. openPanel then stores the role, shows the panel and writes the role's name and
 * price. While enabled, the panel registers its depth and pushes a back action onto
 * UiMgr.PanelAction; disabling removes the depth and pops the last action. A successful purchase
 * hides the panel and refreshes whichever select panel is active.
 */
using UnityEngine;
using UnityEngine.UI;

//单角色购买提示
public class PanelBuyRoleTips : MonoBehaviour
{
    public const string panelName = "PanelBuyRoleTips";

    public static PanelBuyRoleTips self;

    public static void OpenPanel(RoleType roleType, int roleI)
    {
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel) self = panel.GetComponent<PanelBuyRoleTips>();
        }
        // If GetPanel finds nothing, self stays null and this call throws.
        self.openPanel(roleType, roleI);
    }

    public Text roleText;
    public Text costText;

    RoleType roleType;
    int roleI;

    void OnEnable()
    {
        UiDepth.self.SetPanelDepthOrder(gameObject);
        UiMgr.self.PanelAction.Add(() => { BtnBack(); });
    }

    void OnDisable()
    {
        UiDepth.self.RemovePanelDepthOrder();
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    void openPanel(RoleType roleType, int roleI)
    {
        this.roleType = roleType;
        this.roleI = roleI;
        gameObject.SetActive(true);

        RoleCost cost = roleType == RoleType.T_Tank ? RoleCostData.self.buyTankCost[roleI] : RoleCostData.self.buyPlaneCost[roleI];
        PayTypeEnum type = cost.buyRoleCost.costType;
        // Roles are shown one-based, so tank index 0 reads "坦克1".
        roleText.text = (roleType == RoleType.T_Tank ? "坦克" : "飞机") + (roleI + 1);
        if (type == PayTypeEnum.RMB)
            costText.text = PaymentConfig.GetPayConfigItem(cost.buyRoleCost.buyItemId, 1, DealPayReason.ROLE_BUY).priceInRMB + "元";
        else
            costText.text = cost.buyRoleCost.costNum + (type == PayTypeEnum.Diamond ? "钻石" : "金币");
    }

    public void BtnBuy()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Click);
        // The fail action is empty, so a failed purchase leaves the panel open with no change.
        Data.self.unLockGameRoleBuy(roleType, roleI, () =>
        {
            gameObject.SetActive(false);
            //刷新角色界面的按钮
            if (PanelSelectTank.bePanelActive()) PanelSelectTank.self.showDetials(false);
            if (PanelSelectPlane.bePanelActive()) PanelSelectPlane.self.showDetials(false);
        }, () => { });
    }

    public void BtnBack()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        gameObject.SetActive(false);
    }
}
