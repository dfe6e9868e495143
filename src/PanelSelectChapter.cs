/*
 * Chapter screen. Each openPanel shows the tank and plane currently picked in Data, whether it is
 * reached from the win screen or from UiMgr.loadGameData. bePanelActive reports whether the panel
 * is cached and active. BtnRole opens tank selection with its first flag true. BtnBack, also run
 * by Escape, logs, plays the back sound and reopens the main menu.
 */
using UnityEngine;

public class PanelSelectChapter : MonoBehaviour
{
    public const string panelName = "PanelSelectChapter";

    public static PanelSelectChapter self;

    public static bool bePanelActive()
    {
        if (self == null || !self.gameObject.activeSelf) return false;
        return true;
    }

    public static void OpenPanel()
    {
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel) self = panel.GetComponent<PanelSelectChapter>();
        }
        self.openPanel();
    }

    //当前出战的坦克和飞机
    public ShowTanks showTanks;
    public ShowPlanes showPlanes;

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

    void openPanel()
    {
        gameObject.SetActive(true);
        showTanks.showTanks(Data.self.curPlayerI);
        showPlanes.showPlanes(Data.self.curFollowCI);
    }

    //换角色：进坦克选择，返回时回到关卡界面
    public void BtnRole()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "角色", "熊大坦克选择界面");
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Click);
        // Hide before opening the next panel so this panel's depth entry and back handler are
        // popped before the next one pushes.
        gameObject.SetActive(false);
        PanelSelectTank.OpenPanel(true, false, false);
    }

    public void BtnBack()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "开始界面");
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        gameObject.SetActive(false);
        PanelMainMenu.OpenPanel();
    }
}
