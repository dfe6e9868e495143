using UnityEngine;

// 礼包 QGLW，只能买一次
public class PanelGiftQGLW : MonoBehaviour
{
    public const string panelName = "PanelGiftQGLW";

    public static PanelGiftQGLW self;

    public static bool beBuyGiftQGLW
    {
        get { return PlayerPrefs.GetInt("beBuyGiftQGLW") == 1; }
        set { PlayerPrefs.SetInt("beBuyGiftQGLW", value ? 1 : 0); }
    }

    System.Action successAction;

    public static void OpenPanel(System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftQGLW>();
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
        Payment.GetInstance.CallBuyItemCharge((int)ItemEnum.QGLW, (PayResult payResult, int num, int payType) =>
        {
            if (payResult.code == PayResultCode.SUCCEED)
            {
                PaymentConfig.GetItemGift((int)ItemEnum.QGLW, 1);
                gameObject.SetActive(false);
                if (successAction != null)
                    successAction();
            }
        }, (int)ItemEnum.QGLW, 1, LPayReason.guide, true);
    }
}
