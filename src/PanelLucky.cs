/*
 * Plain overlay: OpenPanel caches it from the UI canvas on first use and shows it. OnEnable puts
 * it on top and pushes its back handler. OnDisable pops the newest depth entry and handler, and
 * BtnBack plays the back sound and hides it.
 */
using UnityEngine;

//寻宝界面
public class PanelLucky : MonoBehaviour
{
    public const string panelName = "PanelLucky";

    public static PanelLucky self;

    public static void OpenPanel()
    {
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel) self = panel.GetComponent<PanelLucky>();
        }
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
}
