/*
 * Runs the plane-selection panel. OpenPanel looks up the instance through UiMgr once and caches it
 * in the static self; openPanel then picks the current plane index, shows the carport and fills
 * the sort, point and button widgets through showDetials. The chosen index lives in
 * Data.self.curFollowCI, which the carport and PlaneBtnContrl read afresh. BtnLeft and BtnRight
 * wrap that index, save it, and run a coroutine that moves the models out, refreshes the details
 * and moves them back in. canClick blocks navigation during these animations and camera moves.
 * BtnBack and BtnStart leave for the chapter panel, the tank panel, purchase prompts or the game.
 */
using System.Collections;
using UnityEngine;

public class PanelSelectPlane : MonoBehaviour {
    public const string panelName = "PanelSelectPlane";
    public static PanelSelectPlane self;
    public SpriteNumber powerNums;
    public SortCompent sortCompent;
    public SelectPoint selectPoints;
    public PlaneBtnContrl planeBtnContrl;
    public SlideEventTrigger slideEventTrigger;
    public Transform btnStartTF;

    /// <summary>
    /// Set by openPanel. BtnBack reads it to choose between the chapter panel and the tank panel,
    /// and PlaneBtnContrl.BtnLoadProperty passes it on to the upgrade panel.
    /// </summary>
    [System.NonSerialized] public bool showSelectChapter;
    /// <summary>
    /// False while camera moves or role-swap coroutines run. BtnLeft, BtnRight and BtnClickRole
    /// return early while it is false.
    /// </summary>
    [System.NonSerialized] public bool canClick = false;
    /// <summary>
    /// Holds the index of the pushed plane, or -1. It is reset only when openPanel gets
    /// showproperty false. showDetials points the tutorial finger at unlock when this equals the
    /// current index.
    /// </summary>
    private int pushRoleI;
    /// <summary>
    /// Captured once in Awake, so OnEnable always scales from the original size and the 0.8 factor
    /// does not compound over repeated enables.
    /// </summary>
    private Vector3 initStartScale;

    //---------------全局调转---------------------//
    public static bool bePanelActive() {
        if (self == null || !self.gameObject.activeSelf) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Resolves and caches the instance only on the first call. self must resolve here before
    /// openPanel is called on it.
    /// </summary>
    public static void OpenPanel(bool showSelectChapter, bool showproperty, bool bebacktank) {
        if (self == null) {
            Transform panel = UiMgr.self.GetPanel(PanelSelectPlane.panelName);
            if (panel) { self = panel.GetComponent<PanelSelectPlane>(); }
        }
        self.openPanel(showSelectChapter, showproperty, bebacktank);
    }
    void Awake() {
        // Swipes and taps from the slide trigger go to BtnLeft, BtnRight and BtnClickRole, so they
        // share the same canClick guard.
        slideEventTrigger.setMoveAction(BtnLeft, BtnRight, BtnClickRole);
        initStartScale = btnStartTF.localScale;
    }
    void OnEnable() {
        // Pushes a back action onto UiMgr's PanelAction list, and OnDisable removes the last
        // entry. Enables and disables must therefore pair up to keep the list in step.
        UiMgr.self.PanelAction.Add(() => { BtnBack(); });
        UiDepth.self.SetPanelDepthOrder(gameObject);
        float screen = Tool.GetScreen();
        // When Tool.GetScreen returns less than 1.68, the start button is drawn at 80% of its
        // original scale.
        if (screen < 1.68f) {
            btnStartTF.localScale = initStartScale * 0.8f;
        } else {
            btnStartTF.localScale = initStartScale;
        }
    }
    void OnDisable() {
        UiDepth.self.RemovePanelDepthOrder();
        // The count check keeps RemoveAt from running on an empty list.
        if (UiMgr.self.PanelAction.Count >= 1) {
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }
        SoundEffectMgr.self.SetStopSpeakAC();
    }

    //---------------选择关卡页面---------------------//
    public void openPanel(bool showSelectChapter, bool showproperty, bool bebacktank) {
        // With showproperty false, the current plane may be replaced: first by a plane pushed for
        // the chapter two past GetPassChapterI that the player lacks, otherwise by the best plane
        // when beChangeRole2 is set.
        if (!showproperty) {
            pushRoleI = -1;
            int pushI = Constant.self.GetPushRole(RoleType.T_Plane, GameDataSave.GetPassChapterI() + 2); //下N关有推送角色
            // The returned value is used one-based: a result of 3 checks, selects and saves role
            // index 2, while -1 means there is no pushed plane.
            if (pushI != -1 && !GameDataSave.BeHas(RoleType.T_Plane, pushI - 1)) {
                Data.self.curFollowCI = pushI - 1;
                Data.self.SetSaveData();
                pushRoleI = pushI - 1;
            }
            else if (Data.self.beChangeRole2) { //飞机不能使用时开始默认变换角色
                int bestRoleI = Data.self.GetBestRole(RoleType.T_Plane);
                // The flag is cleared so the best-role switch happens only once until it is set
                // again.
                Data.self.beChangeRole2 = false;
                Data.self.curFollowCI = bestRoleI;
                Data.self.SetSaveData();
            }
        }
        this.gameObject.SetActive(true);
        this.showSelectChapter = showSelectChapter;
        // The carport is activated with a normal camera move only if it was hidden, so reopening
        // while it is active leaves its camera alone.
        if (!PanelCarport.self.gameObject.activeSelf) {
            PanelCarport.self.gameObject.SetActive(true);
            PanelCarport.self.setCameraMoveChange(CameraMoveType.NOMAL,1,null);
        }

        // Coming back from the tank panel, the widgets refresh without swapping models. The quick
        // camera move's callback then swaps in the current plane and sets canClick.
        if (bebacktank) {
            PanelCarport.self.setCameraMoveChange(CameraMoveType.QUICK, 0, () => {
                PanelCarport.self.planeCarport.ShowChangeRoles(Data.self.curFollowCI);
                canClick = true;
            });
            showDetials(false);
            canClick = false;
        }
        else {
            // With showproperty true, the carport model is left as it is and only the widgets
            // refresh.
            showDetials(!showproperty);
            canClick = true;
        }

        // When GetPassChapterI returns -1, the tutorial finger points at the start button.
        if ((GameDataSave.GetPassChapterI() + 1) == 0) {
            PanelTeach.self.SetFreeTeach(btnStartTF, Vector3.zero, true, TeachFingerDic.F_LeftDown);
        }
        ShowPushGift();
    }
    public void exitPanel() {
        this.gameObject.SetActive(false);
    }

    public void showDetials(bool change) {
        // The index is read at call time, so callers must set curFollowCI first. Passing change as
        // true also swaps the carport model.
        sortCompent.showSort(RoleType.T_Plane, Data.self.curFollowCI);
        if (change) {
            PanelCarport.self.planeCarport.ShowChangeRoles(Data.self.curFollowCI);
        }
        selectPoints.setPointIndex(Data.self.curFollowCI);
        // Passing false means the level-up button is not hidden even at MaxLevel; see
        // PlaneBtnContrl.showBtn.
        planeBtnContrl.showBtn(false);
        var passChapterIndexZero = GameDataSave.GetPassChapterI() + 1;

        // This uses the same -1 test as openPanel. At -1 the start-button tutorial set there is
        // left alone; otherwise the finger goes to unlock for the pushed plane, or is cleared.
        if(passChapterIndexZero>0) {
            if (pushRoleI == Data.self.curFollowCI) {
                PanelTeach.self.SetFreeTeach(planeBtnContrl.btnUnLock.transform, Vector3.zero,true, TeachFingerDic.F_LeftDown);
            }
            else {
                PanelTeach.self.SetFreeTeach(null, Vector3.zero, false, TeachFingerDic.F_LeftDown);
            }
        }
    }

    //-------------点击都在此--------------//
    public void BtnBack() {
        // The page log label depends on showSelectChapter. The panel then closes before either
        // destination opens.
        if (showSelectChapter) {
            AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "关卡界面");
        }
        else {
            AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "熊大坦克选择界面");
        }
        exitPanel();
        if (showSelectChapter) {
            // Before the chapter panel opens, an unowned current plane is replaced with the index
            // that GetRoleILock returns.
            if (!GameDataSave.BeHas(RoleType.T_Plane, Data.self.curFollowCI)) {
                Data.self.curFollowCI = Data.self.GetRoleILock(RoleType.T_Plane);
            }
            PanelSelectChapter.OpenPanel();
            PanelCarport.self.gameObject.SetActive(false);
        }
        else {
            PanelSelectTank.OpenPanel(false, false, true);
        }
    }

    public void BtnStart(bool showTip) {
        PanelTeach.self.SetFreeTeach(null,Vector3.zero,false, TeachFingerDic.F_LeftDown);
        // With showTip set and an unowned plane, Start becomes a purchase flow chosen by the cost
        // type in buyPlaneCost. An owned plane, or showTip false, starts the game instead.
        if (showTip && !GameDataSave.BeHas(RoleType.T_Plane, Data.self.curFollowCI)) {
            AldeniaManager.GetInstance.SendPageLog(false, "开始", "单角色购买界面");
            int curRoleI = Data.self.curFollowCI;
            RoleCost cost = RoleCostData.self.buyPlaneCost[curRoleI];
            if (cost.buyRoleCost.costType == PayTypeEnum.RMB) {
                // The buy-tips panel opens when the channel forces the validation UI or the user
                // is not special, unless special-user simulation is on. In every other case the
                // try-use panel opens.
                if ((AldeniaManager.GetInstance.IsForceValidateUIChannel() || !Payment.GetInstance.GetIsSpecialUser()) && !Data.self.isSimulateSpecialUser) {
                    PanelBuyRoleTips.OpenPanel(RoleType.T_Plane, Data.self.curFollowCI);
                }
                else {
                    PanelTryUseRole.OpenPanel(RoleType.T_Plane, curRoleI, true, false, null);
                }
            }
            else if (cost.buyRoleCost.costType == PayTypeEnum.Diamond) {
                PayTypeEnum type = cost.buyRoleCost.costType;
                int costnums = cost.buyRoleCost.costNum;
                // With enough currency the buy-tips panel opens directly. When short, the same
                // special-user test chooses between buy tips and a gift panel whose callback buys
                // the plane only if UseItem succeeds.
                bool enoughDiamond = Payment.GetInstance.GetIsEnough(ItemID.GetPayTypeItemId(type), costnums);
                if (enoughDiamond) {
                    PanelBuyRoleTips.OpenPanel(RoleType.T_Plane, Data.self.curFollowCI);
                }
                else {
                    int giftId = type == PayTypeEnum.Diamond ? (int)ItemEnum.Diamond_12 : (int)ItemEnum.Gold_18;
                    int roleID = ItemID.GetRoleItemID(RoleType.T_Plane, curRoleI);
                    if ((AldeniaManager.GetInstance.IsForceValidateUIChannel() || !Payment.GetInstance.GetIsSpecialUser()) && !Data.self.isSimulateSpecialUser) {
                        PanelBuyRoleTips.OpenPanel(RoleType.T_Plane, Data.self.curFollowCI);
                    }
                    else {
                        PanelGiftNoNormal.OpenPanel(giftId, RoleType.T_Tank, 0, () => {
                            if (LItemManager.Instance.UseItem(ItemID.GetPayTypeItemId(type), costnums, LogData.Get(LPayReason.ROLE_BUY, roleID, 1))) {
                                GameDataSave.BuyRole(RoleType.T_Plane, curRoleI);
                            }
                        });
                    }
                }
            }          
        }
        else {
            AldeniaManager.GetInstance.SendPageLog(false, "开始", "关卡界面");
            // Starting the game closes both this panel and the carport, then UiMgr loads the game
            // data.
            exitPanel();
            UiMgr.self.loadGameData();
            PanelCarport.self.gameObject.SetActive(false);
        }
    }

    public void BtnLeft() {
        if (!canClick) { return; }
        // Both directions wrap: left from index 0 goes to MaxFollowC - 1, and right from the last
        // index goes back to 0.
        Data.self.curFollowCI -= 1;
        if (Data.self.curFollowCI < 0) { Data.self.curFollowCI = Data.MaxFollowC - 1; }
        changeRoleShow(false);
    }
    public void BtnRight() {
        if (!canClick) { return; }
        Data.self.curFollowCI += 1;
        if (Data.self.curFollowCI >= Data.MaxFollowC) { Data.self.curFollowCI = 0; }
        changeRoleShow(true);
    }
    public void BtnFindTreasure() {
        AldeniaManager.GetInstance.SendPageLog(false, "寻宝", "寻宝界面");
        PanelLucky.OpenPanel();
    }
    public void BtnVip() {
        AldeniaManager.GetInstance.SendPageLog(false, "VIP", "双vip界面");
        PanelVip.OpenPanel(false);
    }
    public void BtnClickRole() {
        if (!canClick) { return; }
        PanelCarport.self.planeCarport.ShowSpecialAni();
    }

    //----------------飞机更换切换-------------------//
    void changeRoleShow(bool right) {
        // Clicks are blocked and the new index is saved before the animation starts;
        // roleShowMoveAni turns canClick back on at its end.
        canClick = false;
        Data.self.SetSaveData();
        StartCoroutine(roleShowMoveAni(right));
    }

    //---移动出角色模型,等显示详细信息---//
    IEnumerator roleShowMoveAni(bool right) {
        // The spotlight is off while models move. A right press moves models out to the left and
        // in from the right, and a left press does the reverse. Details refresh at 0.3 s, between
        // the two moves, and clicks reopen 0.4 s later, about 0.7 s in all.
        PanelCarport.self.spotLightObj.gameObject.SetActive(false);
        if (right) {
            PanelCarport.self.planeCarport.moveLeftOutRoles();
        }
        else {
            PanelCarport.self.planeCarport.moveRightOutRoles();
        }
        yield return new WaitForSeconds(0.3f);
        showDetials(true);
        if (right) {
            PanelCarport.self.planeCarport.moveRightInRoles();
        }
        else {
            PanelCarport.self.planeCarport.moveLeftInRoles();
        }
        yield return new WaitForSeconds(0.4f);
        PanelCarport.self.spotLightObj.gameObject.SetActive(true);
        canClick = true;
    }

    //---------推送礼包----------//
    private void ShowPushGift() {
        // Runs on every openPanel call, asking ShowGiftBox to show the box for the select-plane
        // path.
        ShowGiftBox.self.beShowGiftBox(GiftBoxPathEnum.Path_SelectPlane);
    }
}
