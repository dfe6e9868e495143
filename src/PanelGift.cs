/*
 * Shared base for the gift panels: a subclass's static OpenPanel calls openPanel with its item id
 * and callback, which stay on the instance until the next open. BtnBuy charges that id through
 * Payment. On SUCCEED it grants the item with PaymentConfig.GetItemGift, hides the panel and runs
 * the callback, and any other result leaves the panel open.
 */
using UnityEngine;

// 礼包界面共用的部分：显示、层级与返回键、购买
public class PanelGift : MonoBehaviour
{
    ItemEnum itemId;
    System.Action successAction;

    protected void openPanel(ItemEnum itemId, System.Action successAction)
    {
        this.itemId = itemId;
        this.successAction = successAction;
        gameObject.SetActive(true);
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
        Payment.GetInstance.CallBuyItemCharge((int)itemId, (PayResult payResult, int num, int payType) =>
        {
            if (payResult.code == PayResultCode.SUCCEED)
            {
                PaymentConfig.GetItemGift((int)itemId, 1);
                gameObject.SetActive(false);
                if (successAction != null)
                    successAction();
            }
        }, (int)itemId, 1, LPayReason.guide, true);
    }
}
