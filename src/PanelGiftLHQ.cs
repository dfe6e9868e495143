/*
 * Opens the shared gift panel for ItemEnum.LHQ; the bought flag is a PlayerPrefs int of 1 or 0, a
 * missing key reads as false, and PaymentConfig.GetItemGift sets it.
 */
using UnityEngine;

// 礼包 LHQ，只能买一次
public class PanelGiftLHQ : PanelGift
{
    public const string panelName = "PanelGiftLHQ";

    public static PanelGiftLHQ self;

    public static bool beBuyGiftLHQ
    {
        get { return PlayerPrefs.GetInt("beBuyGiftLHQ") == 1; }
        set { PlayerPrefs.SetInt("beBuyGiftLHQ", value ? 1 : 0); }
    }

    public static void OpenPanel(System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftLHQ>();
        self.openPanel(ItemEnum.LHQ, successAction);
    }
}
