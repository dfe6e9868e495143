/*
 * VIP hub: both flags are PlayerPrefs ints of 1 or 0 that read false when missing. BuyVip writes
 * them, index 0 to beBuyVip1 and any other index to beBuyVip2, and PaymentConfig.GetItemGift calls
 * it for Gold_VIP and Diamond_VIP. The two buttons open the gold or diamond sub-panel on top of
 * this one, which stays open underneath.
 */
using UnityEngine;

// 双VIP界面：黄金VIP、钻石VIP
public class PanelVip : MonoBehaviour
{
    public const string panelName = "PanelVip";

    public static PanelVip self;

    public static bool beBuyVip1 { get { return PlayerPrefs.GetInt("beBuyVip1") == 1; } }
    public static bool beBuyVip2 { get { return PlayerPrefs.GetInt("beBuyVip2") == 1; } }

    //index 0：黄金VIP，1：钻石VIP
    public static void BuyVip(int index, bool beBuy)
    {
        PlayerPrefs.SetInt(index == 0 ? "beBuyVip1" : "beBuyVip2", beBuy ? 1 : 0);
    }

    public static void OpenPanel(bool gamesuccesspop)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelVip>();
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

    public void BtnVipGold()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Click);
        PanelVip_Gold.OpenPanel(false);
    }

    public void BtnVipDiamond()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Click);
        PanelVip_Diamond.OpenPanel(false);
    }
}
