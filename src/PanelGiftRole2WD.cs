using UnityEngine;

// 角色礼包：飞机1
public class PanelGiftRole2WD : MonoBehaviour
{
    public const string panelName = "PanelGiftRole2WD";

    public static PanelGiftRole2WD self;

    public static bool CheckBuy()
    {
        return GameDataSave.BeHas(RoleType.T_Plane, 1);
    }

    System.Action successAction;

    public static void OpenPanel(bool gamesuccesspop, System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftRole2WD>();
        self.successAction = successAction;
        self.gameObject.SetActive(true);
    }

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

    public void BtnBack()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        gameObject.SetActive(false);
    }

    public void BtnBuy()
    {
        Payment.GetInstance.CallBuyItemCharge((int)ItemEnum.Role2_WD, (PayResult payResult, int num, int payType) =>
        {
            if (payResult.code == PayResultCode.SUCCEED)
            {
                PaymentConfig.GetItemGift((int)ItemEnum.Role2_WD, 1);
                gameObject.SetActive(false);
                if (successAction != null)
                    successAction();
            }
        }, (int)ItemEnum.Role2_WD, 1, LPayReason.guide, true);
    }
}
