/*
 * Top-up prompt: OpenPanel overwrites the stored pay id, item id and result callback on the cached
 * panel and shows it. BtnBuy charges payId through Payment with itemId. The panel hides only on
 * SUCCEED, but payAction receives every result code, so the opener hears of failures too.
 */
using UnityEngine;

// 钻石不足时的充值提示：购买按钮去计费，结果回调给打开它的界面
public class PanelRMBTips : MonoBehaviour
{
    public const string panelName = "PanelRMBTips";

    public static PanelRMBTips self;

    int payId;
    /// <summary>
    /// Unlike PanelGift, nothing is granted here after paying; the result goes only to payAction.
    /// </summary>
    int itemId;
    System.Action<PayResultCode> payAction;

    public static void OpenPanel(int payId, int itemId, System.Action<PayResultCode> payAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelRMBTips>();
        self.payId = payId;
        self.itemId = itemId;
        self.payAction = payAction;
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
        Payment.GetInstance.CallBuyItemCharge(payId, (PayResult payResult, int num, int payType) =>
        {
            if (payResult.code == PayResultCode.SUCCEED)
                gameObject.SetActive(false);
            payAction(payResult.code);
        }, itemId, 1, LPayReason.guide, true);
    }
}
