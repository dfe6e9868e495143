/*
 * Opens the shared gift panel for ItemEnum.QGLW; the bought flag is a PlayerPrefs int of 1 or 0, a
 * missing key reads as false, and PaymentConfig.GetItemGift sets it.
 */
using UnityEngine;

// 礼包 QGLW，只能买一次
public class PanelGiftQGLW : PanelGift
{
    public const string panelName = "PanelGiftQGLW";

    public static PanelGiftQGLW self;

    public static bool beBuyGiftQGLW
    {
        get { return PlayerPrefs.GetInt("beBuyGiftQGLW") == 1; }
        set { PlayerPrefs.SetInt("beBuyGiftQGLW", value ? 1 : 0); }
    }

    public static void OpenPanel(System.Action successAction)
    {
        if (self == null)
            self = UiMgr.self.GetPanel(panelName).GetComponent<PanelGiftQGLW>();
        self.openPanel(ItemEnum.QGLW, successAction);
    }
}
