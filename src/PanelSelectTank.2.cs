/*
 * Runs the tank selection screen over the carport. openPanel may preselect a promoted or best
 * tank, drives the carport camera and shows the current tank. Left and right buttons or swipes
 * cycle Data.self.curPlayerI with a slide-out, swap, slide-in sequence, and canClick gates input
 * while those animations run. BtnStart either opens a purchase flow for an unowned tank or moves
 * on to chapter or plane selection. BtnBack returns to chapter select or the main menu and hides
 * the carport.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class PanelSelectTank : MonoBehaviour
{
    public const string panelName = "PanelSelectTank";

    public static PanelSelectTank self;

    public static bool bePanelActive()
    {
        if (self == null || self.gameObject.activeSelf == false) return false;
        return true;
    }

    public static void OpenPanel(bool showSelectChapter,bool showproperty,bool bebackplane)
    {
        // Resolves the panel through UiMgr once and caches it in self for later calls.
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel)
            {
                self = panel.GetComponent<PanelSelectTank>();
            }
        }
        self.openPanel(showSelectChapter,showproperty,bebackplane);
    }

    public SpriteNumber powerNums;
    public SortCompent sortCompent;

    public TanksBtnCntrl tanksBtnContrl;

    public SelectPoint selectPoints;
    public SlideEventTrigger slideEventTrigger;

    public Transform btnStartTF;

    [System.NonSerialized]
    public bool showSelectChapter;

    [System.NonSerialized]
    public bool canClick;

    int pushRoleI;

    Vector3 initStartScale;

    void Awake()
    {
        // Swipes reuse the button handlers, so they share the same canClick gate.
        slideEventTrigger.setMoveAction(BtnLeft, BtnRight,BtnClickRole);
        initStartScale = btnStartTF.localScale;
    }

    void OnEnable()
    {
        // Pushes a back handler that OnDisable removes from the end of the list, so panels must be
        // disabled in the reverse order they were enabled.
        UiMgr.self.PanelAction.Add(delegate ()
        {
            BtnBack();
        });

        UiDepth.self.SetPanelDepthOrder(this.gameObject);
        // Input stays locked until openPanel or its camera callback sets canClick.
        canClick = false;

        float curScreen = Tool.GetScreen();
        // When Tool.GetScreen() returns less than 1.68, the start button is shrunk to 80 percent
        // of its scene scale.
        if (curScreen < 1.68)
        {
            btnStartTF.localScale = initStartScale * 0.8f;
        }
        else
        {
            btnStartTF.localScale = initStartScale;
        }
    }

    void OnDisable()
    {
        if (UiMgr.self.PanelAction.Count >= 1)
        {
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
        }
        UiDepth.self.RemovePanelDepthOrder();
        SoundEffectMgr.self.SetStopSpeakAC();
    }

    public void openPanel(bool showSelectChapter, bool showproperty,bool bebackplane)
    {
        // Activating first lets OnEnable reset canClick before the code below sets it again.
        this.gameObject.SetActive(true);

        // Preselection runs only when not returning from the property panel; otherwise pushRoleI
        // keeps its earlier value.
        if (!showproperty)
        {
            pushRoleI = -1;
            // GetPushRole returns a one-based number or -1. For example, 3 selects index 2 when
            // that tank is not owned, and pushRoleI remembers it for the unlock guide.
            int pushI = Constant.self.GetPushRole(RoleType.T_Tank, GameDataSave.GetPassChapterI() + 2);
            if (pushI != -1 && !GameDataSave.BeHas(RoleType.T_Tank, pushI - 1))
            {
                pushRoleI = pushI - 1;
                Data.self.curPlayerI = pushI - 1;
                Data.self.SetSaveData();
            }
            else if(Data.self.beChangeRole1)
            {
                // Otherwise, when beChangeRole1 is set, the best tank is selected once and the
                // flag is cleared.
                int bestOneI = Data.self.GetBestRole(RoleType.T_Tank);
                Data.self.curPlayerI = bestOneI;
                Data.self.beChangeRole1 = false;
                Data.self.SetSaveData();
            }
        }

        this.showSelectChapter = showSelectChapter;
        if (PanelCarport.self.gameObject.activeSelf == false)//进入探照灯执行
        {
            // The carport gets a NOMAL camera move only when it had to be enabled here.
            PanelCarport.self.gameObject.SetActive(true);
            PanelCarport.self.setCameraMoveChange(CameraMoveType.NOMAL, 0, null);
        }

        if (bebackplane)
        {
            // Coming back from plane selection, the UI refreshes at once without swapping the
            // model. The model is shown in the QUICK camera callback, and clicks are enabled 0.8
            // seconds after that callback fires.
            PanelCarport.self.setCameraMoveChange(CameraMoveType.QUICK, 1, delegate ()
            {
                PanelCarport.self.tankCarport.ShowChangeRoles(Data.self.curPlayerI);
                // Only role index 5 gets the slide-in call here.
                if (Data.self.curPlayerI == 5)
                {
                    PanelCarport.self.tankCarport.moveRightInRoles();
                }
                Tool.SetCoroutine(this, delegate ()
                 {
                     canClick = true;
                 }, 0.8f, false);
            });
            showDetials(false);
        }
        else
        {
            // Returning from the property panel keeps the model already shown, so change is false
            // in that case.
            showDetials(!showproperty);
            canClick = true;
            if (Data.self.curPlayerI == 5 && !showproperty)
            {
                PanelCarport.self.tankCarport.moveRightInRoles();
            }
        }

        //第一次显示,选择坦克引导
        if (GameDataSave.GetPassChapterI() + 1 == 0)
        {
            // Runs only while GetPassChapterI() returns -1, and points the guide finger at the
            // start button.
            PanelTeach.self.SetFreeTeach(btnStartTF, Vector3.zero, true,TeachFingerDic.F_LeftDown);
        }

        ShowPushGift();
    }

    public void exitPanel()
    {
        this.gameObject.SetActive(false);
    }

    public void showDetials(bool change)
    {
        // Refreshes the sort list, select points and guide for curPlayerI; change also swaps the
        // carport model.
        this.sortCompent.showSort(RoleType.T_Tank, Data.self.curPlayerI);

        if (change)
        {
            PanelCarport.self.tankCarport.ShowChangeRoles(Data.self.curPlayerI);
        }

        // false shows this panel's button set; the property panel passes true.
        tanksBtnContrl.showBtn(false);

        selectPoints.setPointIndex(Data.self.curPlayerI);
        if (GameDataSave.GetPassChapterI() + 1 > 0)
        {
            // Once any chapter is passed, the finger points at the unlock button only while the
            // pushed tank is selected, and is cleared otherwise.
            if (pushRoleI == Data.self.curPlayerI)
            {
                PanelTeach.self.SetFreeTeach(tanksBtnContrl.btnUnLock.transform, Vector3.zero, true,TeachFingerDic.F_LeftDown);
            }
            else
            {
                PanelTeach.self.SetFreeTeach(null, Vector3.zero, false, TeachFingerDic.F_LeftDown);
            }
        }
    }

    public void BtnBack()
    {

        if (showSelectChapter)
        {
            AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "关卡界面");
        }
        else
        {
            AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "开始界面");
        }

        exitPanel();

        if (showSelectChapter)
        {
            // When leaving for chapter select with an unowned tank, the selection is replaced by
            // the index from GetRoleILock.
            if (!(GameDataSave.BeHas(RoleType.T_Tank, Data.self.curPlayerI)))
            {
                Data.self.curPlayerI = Data.self.GetRoleILock(RoleType.T_Tank);
            }
            PanelSelectChapter.OpenPanel();
        }
        else
        {
            PanelMainMenu.OpenPanel();
        }
        PanelCarport.self.gameObject.SetActive(false);
    }

    public void BtnStart(bool showTip)
    {
        // The guide finger is cleared first. When showTip is true and the current tank is not
        // owned, a purchase flow opens and the method returns without navigating; with showTip
        // false, ownership is not checked.
        PanelTeach.self.SetFreeTeach(null, Vector3.zero, false, TeachFingerDic.F_LeftDown);

        //判定是是否存在坦克角色
        if (showTip && !GameDataSave.BeHas(RoleType.T_Tank, Data.self.curPlayerI))
        {
            AldeniaManager.GetInstance.SendPageLog(false, "开始", "单角色购买界面");
            int curPlayer = Data.self.curPlayerI;
            RoleCost roleCost = RoleCostData.self.buyTankCost[curPlayer];
            // RMB cost: the buy-tips panel opens for force-validated channels or non-special users
            // unless special-user simulation is on; otherwise the try-use panel opens.
            if (roleCost.buyRoleCost.costType == PayTypeEnum.RMB)
            {
                if ((AldeniaManager.GetInstance.IsForceValidateUIChannel() || !Payment.GetInstance.GetIsSpecialUser()) && !Data.self.isSimulateSpecialUser)
                {
                    PanelBuyRoleTips.OpenPanel(RoleType.T_Tank, curPlayer);
                }
                else
                {
                    PanelTryUseRole.OpenPanel(RoleType.T_Tank, curPlayer, true, false, null);
                }
            }
            else if (roleCost.buyRoleCost.costType == PayTypeEnum.Diamond)
            {
                PayTypeEnum payType = roleCost.buyRoleCost.costType;
                int costnums = roleCost.buyRoleCost.costNum;
                // Diamond cost: with enough balance, the buy-tips panel opens directly.
                if (Payment.GetInstance.GetIsEnough(ItemID.GetPayTypeItemId(payType), costnums))
                {
                    PanelBuyRoleTips.OpenPanel(RoleType.T_Tank, curPlayer);
                }
                else
                {
                    // Only Diamond reaches this branch, so presentType is always Diamond_12.
                    int presentType = payType == PayTypeEnum.Diamond ? (int)ItemEnum.Diamond_12 : (int)ItemEnum.Gold_18;
                    int roleitemid = ItemID.GetRoleItemID(RoleType.T_Tank, curPlayer);
                    // This test is the exact negation of the RMB test above. Special users get a
                    // gift panel whose callback spends the cost and grants the tank only if
                    // UseItem succeeds.
                    if ((!AldeniaManager.GetInstance.IsForceValidateUIChannel() && Payment.GetInstance.GetIsSpecialUser()) || Data.self.isSimulateSpecialUser)
                    {
                        PanelGiftNoNormal.OpenPanel(presentType, RoleType.T_Tank, 0, () => 
                        {
                            if (LItemManager.Instance.UseItem(ItemID.GetPayTypeItemId(payType), costnums, LogData.Get(LPayReason.RoleId,roleitemid, 1, -1)))
                            {
                                GameDataSave.BuyRole(RoleType.T_Tank, curPlayer);
                            }
                        });
                    }
                    else
                    {
                        PanelBuyRoleTips.OpenPanel(RoleType.T_Tank, curPlayer);
                    }
                }
            }
            // Cost types other than RMB and Diamond open nothing but still return.
            return;
        }

        if (showSelectChapter)
        {
            AldeniaManager.GetInstance.SendPageLog(false, "开始", "关卡界面");
        }
        else
        {
            AldeniaManager.GetInstance.SendPageLog(false, "开始", "熊二飞机选择界面");
        }
        exitPanel();

        // Chapter select hides the carport, while plane selection keeps it visible.
        if (showSelectChapter)
        {
            PanelSelectChapter.OpenPanel();
            PanelCarport.self.gameObject.SetActive(false);
        }
        else
        {
            PanelSelectPlane.OpenPanel(false, false, true);
        }

    }

    public void BtnLeft()
    {
        if (!canClick)
        {
            return;
        }

        // Wraps around: from index 0, left goes to Data.MaxPlayer - 1.
        Data.self.curPlayerI--;
        if (Data.self.curPlayerI < 0)
            Data.self.curPlayerI = Data.MaxPlayer - 1;

        changeRoleShow(false);
    }

    public void BtnRight()
    {
        if (!canClick)
        {
            return;
        }

        Data.self.curPlayerI++;
        // From Data.MaxPlayer - 1, right wraps around to 0.
        if (Data.self.curPlayerI >= Data.MaxPlayer)
            Data.self.curPlayerI = 0;

        changeRoleShow(true);
    }

    public void BtnFindTreasure()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "寻宝", "寻宝界面");
        PanelLucky.OpenPanel();
    }

    public void BtnVip()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "VIP", "双vip界面");
        PanelVip.OpenPanel(false);
    }

    public void BtnClickRole()
    {
        if (!canClick) { return; }
        PanelCarport.self.tankCarport.ShowSpecialAni();
    }

    void changeRoleShow(bool right)
    {
        // Locks input and saves the new index before the switch animation starts.
        canClick = false;
        Data.self.SetSaveData();
        StartCoroutine(roleShowMoveAni(right));
    }

    IEnumerator roleShowMoveAni(bool right)
    {
        // The spotlight stays off for the whole switch.
        PanelCarport.self.spotLightObj.gameObject.SetActive(false);

        //ui角色滑动出去
        if (right)
        {
            // Moving right exits toward corner 0 and later enters from corner 3, so the models
            // appear to scroll past.
            PanelCarport.self.tankCarport.moveLeftOutRoles();
        }
        else
        {
            PanelCarport.self.tankCarport.moveRightOutRoles();
        }

        // Gives the exit tween time before showDetials swaps the model and sets the carport's
        // roleI, which the In call needs.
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

        // Input and the spotlight return 0.8 seconds after the In call starts.
        yield return new WaitForSeconds(0.8f);

        PanelCarport.self.spotLightObj.gameObject.SetActive(true);

        canClick = true;

    }

    private void ShowPushGift()
    {
        //Carport场景选择界面为坦克
        ShowGiftBox.self.beShowGiftBox(GiftBoxPathEnum.Path_SelectTank);
    }
}
