/*
 * Plane upgrade screen. OpenPanel stores a flag that BtnBack later hands to
 * PanelSelectPlane.OpenPanel, then shows the panel. OnEnable stacks it, marks the current follow
 * role's page dot and writes its level. It then starts an intro that hides the buttons and back
 * button, shows the buttons after 0.3 s and the back button 0.2 s later. BtnBack does nothing
 * while the carport camera is moving in. Otherwise it logs, hides this panel, reopens plane
 * selection and starts the camera move out with index 1.
 */
using UnityEngine;
using System.Collections;

//飞机升级界面（同PanelTankUpdate）
public class PanelPlaneUpdate : MonoBehaviour
{
    public const string panelName = "PanelPlaneUpdate";

    public static PanelPlaneUpdate self;

    public static void OpenPanel(bool beBackSelectChapter)
    {
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel)
            {
                self = panel.GetComponent<PanelPlaneUpdate>();
            }
        }
        self.beBackSelectChapter = beBackSelectChapter;
        self.gameObject.SetActive(true);
    }

    public PlaneBtnContrl planeBtnContrl;
    public SelectPoint selectPoints;
    public PropertyDetials propertyDetials;
    public Transform btnBackTF;

    bool beBackSelectChapter;

    void OnEnable()
    {
        UiDepth.self.SetPanelDepthOrder(this.gameObject);
        // Pushes BtnBack itself, so Escape goes through the same camera check.
        UiMgr.self.PanelAction.Add(BtnBack);
        showDetials();
        StartCoroutine(showInitPanelAni());
    }

    void OnDisable()
    {
        UiDepth.self.RemovePanelDepthOrder();
        if (UiMgr.self.PanelAction.Count >= 1)
        {
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }
        // Also hides every child of the shared tips panel when the screen closes.
        UiMgr.self.panelShowTips.HideAll();
    }

    public void showDetials()
    {
        planeBtnContrl.showBtn(true);
        selectPoints.setPointIndex(Data.self.curFollowCI);
        propertyDetials.showDetials(RoleType.T_Plane, Data.self.curFollowCI);
    }

    IEnumerator showInitPanelAni()
    {
        planeBtnContrl.gameObject.SetActive(false);
        btnBackTF.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        planeBtnContrl.gameObject.SetActive(true);
        planeBtnContrl.showInitAni();
        yield return new WaitForSeconds(0.2f);
        btnBackTF.gameObject.SetActive(true);
    }

    public void BtnBack()
    {
        if (PanelCarport.self.camerachange.cameraMoveType == CameraMoveType.MOVEIN) { return; }
        AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "熊二飞机选择界面");
        this.gameObject.SetActive(false);
        PanelSelectPlane.OpenPanel(beBackSelectChapter, true, false);
        PanelCarport.self.setCameraMoveChange(CameraMoveType.MOVEOUT, 1, null);
    }
}
