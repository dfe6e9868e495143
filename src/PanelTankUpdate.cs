/*
 * Runs the tank property screen. Opening it stores where Back should lead and activates the panel.
 * OnEnable shows details for Data.self.curPlayerI, then reveals property details, buttons and the
 * back button in stages before allowing input. Left and right cycle tanks with the same slide
 * sequence as the selection screen, but without the spotlight and with a shorter lock. Back, left
 * and right are ignored while the carport camera is in its MOVEIN state.
 */
using UnityEngine;
using System.Collections;

public class PanelTankUpdate : MonoBehaviour
{
    public const string panelName = "PanelTankUpdate";

    public static PanelTankUpdate self;

    public static bool bePanelActive()
    {
        if (self == null || self.gameObject.activeSelf == false) return false;
        return true;
    }

    public static void OpenPanel(bool beBackSelectChapter)
    {
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel)
            {
                self = panel.GetComponent<PanelTankUpdate>();
            }
        }
        self.openPanel(beBackSelectChapter);
    }

    public TanksBtnCntrl tanksBtnCntrl;

    public SelectPoint selectPoints;

    public PropertyDetials propertyDetials;

    public SlideEventTrigger slideEventTrigger;

    public Transform btnBackTF;

    [System.NonSerialized]
    public bool canClick;

    bool beBackSelectChapter;

    void Awake()
    {
        slideEventTrigger.setMoveAction(BtnLeft, BtnRight, BtnClickRole);
    }

    void OnEnable()
    {
        UiDepth.self.SetPanelDepthOrder(this.gameObject);

        // The back handler pushed here is removed from the end of the list in OnDisable, so
        // enables and disables must nest.
        UiMgr.self.PanelAction.Add(delegate ()
        {
            BtnBack();
        });
        showDetials(false);
        initPanelAni();
    }

    void OnDisable()
    {
        UiDepth.self.RemovePanelDepthOrder();

        if (UiMgr.self.PanelAction.Count >= 1)
        {
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }

        UiMgr.self.panelShowTips.HideAll();
    }

    private void openPanel(bool beBackSelectChapter)
    {
        // Stored before activation; BtnBack passes it on so the selection screen knows where its
        // own back should lead.
        this.beBackSelectChapter = beBackSelectChapter;
        this.gameObject.SetActive(true);
    }

    void initPanel()
    {
        propertyDetials.gameObject.SetActive(false);
        tanksBtnCntrl.gameObject.SetActive(false);
        btnBackTF.gameObject.SetActive(false);
    }

    void initPanelAni()
    {
        // initPanel hides the three parts so the coroutine can show them one by one; input opens
        // about 0.5 seconds later.
        canClick = false;
        initPanel();
        StartCoroutine(showInitPanelAni());
    }

    IEnumerator showInitPanelAni()
    {
        propertyDetials.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        tanksBtnCntrl.gameObject.SetActive(true);
        tanksBtnCntrl.showInitAni();

        yield return new WaitForSeconds(0.2f);
        btnBackTF.gameObject.SetActive(true);

        canClick = true;
    }

    public void BtnBack()
    {
        // Ignored while the camera is still moving in.
        if (PanelCarport.self.camerachange.cameraMoveType == CameraMoveType.MOVEIN)
        {
            return;
        }
        AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "熊大坦克选择界面");
        this.gameObject.SetActive(false);
        // showproperty true makes the selection screen skip preselection and keep the shown model;
        // bebackplane false takes its immediate path.
        PanelSelectTank.OpenPanel(beBackSelectChapter,true,false);
        PanelCarport.self.setCameraMoveChange(CameraMoveType.MOVEOUT, 0, null);
    }

    public void BtnLeft()
    {
        if (PanelCarport.self.camerachange.cameraMoveType == CameraMoveType.MOVEIN)
        {
            return;
        }

        if (!canClick)
        {
            return;
        }

        Data.self.curPlayerI--;
        // Wraps around to Data.MaxPlayer - 1 below 0.
        if (Data.self.curPlayerI < 0)
            Data.self.curPlayerI = Data.MaxPlayer - 1;

        changeRoleShow(false);
    }

    public void BtnRight()
    {
        if (PanelCarport.self.camerachange.cameraMoveType == CameraMoveType.MOVEIN)
        {
            return;
        }

        if (!canClick)
        {
            return;
        }

        Data.self.curPlayerI++;
        if (Data.self.curPlayerI >= Data.MaxPlayer)
            Data.self.curPlayerI = 0;

        changeRoleShow(true);
    }


    public void BtnClickRole()
    {
        if (!canClick) { return; }
        PanelCarport.self.tankCarport.ShowSpecialAni();
    }

    public void showDetials(bool change)
    {
        if (change)
        {
            PanelCarport.self.tankCarport.ShowChangeRoles(Data.self.curPlayerI);
        }

        // true shows this panel's button set, unlike the selection screen.
        tanksBtnCntrl.showBtn(true);

        selectPoints.setPointIndex(Data.self.curPlayerI);
        propertyDetials.showDetials(RoleType.T_Tank, Data.self.curPlayerI);
    }

    void changeRoleShow(bool right)
    {
        canClick = false;
        Data.self.SetSaveData();
        StartCoroutine(roleShowMoveAni(right));
    }
    IEnumerator roleShowMoveAni(bool right)
    {
        //ui角色滑动出去
        if (right)
        {
            // Uses the same exit and entry corners as the selection screen, but unlocks input 0.4
            // seconds after the In call.
            PanelCarport.self.tankCarport.moveLeftOutRoles();
        }
        else
        {
            PanelCarport.self.tankCarport.moveRightOutRoles();
        }

        yield return new WaitForSeconds(0.3f);

        showDetials(true);

        //ui角色滑动进来
        if (right)
        {
            PanelCarport.self.tankCarport.moveRightInRoles();
        }
        else
        {
            PanelCarport.self.tankCarport.moveLeftInRoles();
        }

        yield return new WaitForSeconds(0.4f);

        canClick = true;
    }
}
