using UnityEngine;

// 礼包 LHQ，只能买一次
public class PanelGiftLHQ : MonoBehaviour
{
    public const string panelName = "PanelGiftLHQ";

    public static PanelGiftLHQ self;

    public static bool beBuyGiftLHQ
    {
        get { return PlayerPrefs.GetInt("beBuyGiftLHQ") == 1; }
        set { PlayerPrefs.SetInt("beBuyGiftLHQ", value ? 1 : 0); }
    }

    System.Action successAction;

    public static void OpenPanel(System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftLHQ>();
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
        Payment.GetInstance.CallBuyItemCharge((int)ItemEnum.LHQ, (PayResult payResult, int num, int payType) =>
        {
            if (payResult.code == PayResultCode.SUCCEED)
            {
                PaymentConfig.GetItemGift((int)ItemEnum.LHQ, 1);
                gameObject.SetActive(false);
                if (successAction != null)
                    successAction();
            }
        }, (int)ItemEnum.LHQ, 1, LPayReason.guide, true);
    }
}
