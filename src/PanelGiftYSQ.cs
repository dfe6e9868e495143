using UnityEngine;

// 礼包 YSQ，可以一直买
public class PanelGiftYSQ : MonoBehaviour
{
    public const string panelName = "PanelGiftYSQ";

    public static PanelGiftYSQ self;

    System.Action successAction;

    public static void OpenPanel(System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftYSQ>();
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
        Payment.GetInstance.CallBuyItemCharge((int)ItemEnum.YSQ, (PayResult payResult, int num, int payType) =>
        {
            if (payResult.code == PayResultCode.SUCCEED)
            {
                PaymentConfig.GetItemGift((int)ItemEnum.YSQ, 1);
                gameObject.SetActive(false);
                if (successAction != null)
                    successAction();
            }
        }, (int)ItemEnum.YSQ, 1, LPayReason.guide, true);
    }
}
