/*
 * Bottom menu, opened by UiMgr.Start and by chapter selection's back. Its back handler is empty,
 * so Escape does nothing while it is on top, yet the handler stack keeps one entry per open panel.
 * Start logs the page and opens tank selection; Shop opens the shop over the menu without hiding
 * it.
 */
using UnityEngine;

public class PanelMainMenu : MonoBehaviour
{
    public const string panelName = "PanelMainMenu";

    public static PanelMainMenu self;

    public static void OpenPanel()
    {
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel) self = panel.GetComponent<PanelMainMenu>();
        }
        self.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        UiDepth.self.SetPanelDepthOrder(gameObject);
        //最底层界面：返回键什么也不做
        UiMgr.self.PanelAction.Add(() => { });
    }

    void OnDisable()
    {
        UiDepth.self.RemovePanelDepthOrder();
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    public void BtnStart()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "开始", "熊大坦克选择界面");
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Click);
        // Hiding first pops this panel's entries before tank selection pushes its own.
        gameObject.SetActive(false);
        PanelSelectTank.OpenPanel(false, false, false);
    }

    public void BtnShop()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "商店", "商店界面");
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        PanelGameShop.OpenPanel();
    }
}
