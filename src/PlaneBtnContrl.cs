/*
 * Chooses and labels the action buttons for the current plane. showBtn reads curFollowCI and the
 * saved level, hides every button, then shows unlock with its price for an unowned plane, or
 * level-up, max-level or repair for an owned one. It caches the index, clamped level and cost in
 * fields that showInitAni, BtnUnLock, BtnUpdateLV and BtnMaxLevel use later, so showBtn must run
 * after each index change before those act. Awake records the start position and picks which of
 * two label groups to show.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlaneBtnContrl : MonoBehaviour {
    public RectTransform thisTF;
    public ShowCostBtn btnUnLock;
    public ShowCostBtn btnUpdate;
    public ShowCostBtn btnMaxLevel;
    public Transform btnRepair;
    public Transform unLockDebris;
    public Text unLockDebrisCost;
    public Image unLockDebrisImg;
    public Transform upLVDianTF;
    public Animator upLVAniBreath;
    public Transform upLVAniLight;
    public Transform buyTF;
    public Transform unlockTF;

    /// <summary>
    /// The cost entry cached by showBtn for curFollowC. BtnUnLock reads it, so it stays stale until
    /// showBtn runs again.
    /// </summary>
    RoleCost roleCost;
    int curFollowC;
    /// <summary>
    /// The saved level clamped to MaxLevel - 1 so it can index upLVCost. For example, with MaxLevel
    /// 10, a saved level of 10 reads upLVCost[9].
    /// </summary>
    int curFollowCLv;
    Vector3 initPos;
    /// <summary>
    /// Set by showBtn and read by showInitAni: 0 means an unowned plane that shows unlock, and 1
    /// means an owned plane that shows the level buttons.
    /// </summary>
    private int btnType = 0;
    private bool beHideUpLvBtn = false;

    void Awake() {
        // Stored so that showInitAni can put the panel back at its starting anchored position.
        initPos = new Vector3(thisTF.anchoredPosition3D.x, thisTF.anchoredPosition3D.y, thisTF.anchoredPosition3D.z);
        // Only when unlockTF is assigned, ShowBtUI decides whether unlockTF or buyTF is visible.
        if (unlockTF != null) {
            if (AldeniaManager.GetInstance.ShowBtUI) {
                buyTF.gameObject.SetActive(false);
                unlockTF.gameObject.SetActive(true);
            } else {
                buyTF.gameObject.SetActive(true);
                unlockTF.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Resets the position, hides the three cost buttons, then replays the reveal that matches
    /// btnType.
    /// </summary>
    public void showInitAni() {
        thisTF.anchoredPosition3D = new Vector3(initPos.x, initPos.y, initPos.z);
        btnUnLock.gameObject.SetActive(false);
        btnUpdate.gameObject.SetActive(false);
        btnMaxLevel.gameObject.SetActive(false);
        if (btnType == 0) {
            StartCoroutine(showBtnAni(true));
        }
        else {
            if (curFollowCLv < RoleCostData.self.MaxLevel) {
                StartCoroutine(showBtnAni(false));
            }
        }
    }
    private IEnumerator showBtnAni(bool buy) {
        if (buy) {
            btnUnLock.gameObject.SetActive(true);
            yield return null;
        }
        else {
            // Level-up reappears when the plane is below MaxLevel or hiding was not requested.
            // Max-level follows 0.2 s later, but only if there is no visible repair button.
            if (GameDataSave.GetLevel(RoleType.T_Plane, curFollowC) < RoleCostData.self.MaxLevel || beHideUpLvBtn == false) {
                btnUpdate.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.2f);
                if (btnRepair == null || !btnRepair.gameObject.activeSelf) { btnMaxLevel.gameObject.SetActive(true); }
            }
        }
    }

    //---------主菜单显示升级------------//
    public void showBtn(bool beHideUpLVBtn) {
        // Stores the hide flag for showBtnAni. The index and level are read fresh here and cached
        // for the click handlers.
        this.beHideUpLvBtn = beHideUpLVBtn;
        curFollowC = Data.self.curFollowCI;
        curFollowCLv = GameDataSave.GetLevel(RoleType.T_Plane, curFollowC);
        if (curFollowCLv >= RoleCostData.self.MaxLevel) {
            curFollowCLv = RoleCostData.self.MaxLevel - 1;
        }
        roleCost = RoleCostData.self.buyPlaneCost[curFollowC];
        // Everything is hidden first, so only the buttons chosen below end up visible.
        hideTransform();
        if (!GameDataSave.BeHas(RoleType.T_Plane, curFollowC)) {
            btnType = 0;
            btnUnLock.gameObject.SetActive(true);
            PayTypeEnum type = RoleCostData.self.buyPlaneCost[curFollowC].buyRoleCost.costType;
            if (type == PayTypeEnum.RMB) {
                // RMB prices come from the payment config entry for buyItemId; other cost types
                // show costNum directly.
                LPayItem pay = PaymentConfig.GetPayConfigItem(RoleCostData.self.buyPlaneCost[curFollowC].buyRoleCost.buyItemId, 1, DealPayReason.ROLE_BUY);
                btnUnLock.setShowBtn(type, (int)pay.priceInRMB);
            }
            else {
                btnUnLock.setShowBtn(type, RoleCostData.self.buyPlaneCost[curFollowC].buyRoleCost.costNum);
            }
            //如果需要碎片
            if (roleCost.beUseDebris == true) {
                unLockDebris.gameObject.SetActive(true);
                // Shows the shard count held and the count required. Once enough are held, the
                // unlock button is relabelled with the shard item type and count, replacing the
                // price set above.
                string str = "(" + LItemManager.Instance.GetItem((int)roleCost.debrisType).Count + "/" + roleCost.costDedirsNum + "        )";
                unLockDebrisCost.text = str;
                unLockDebrisImg.sprite = Constant.self.planeDebrisImg[curFollowC];
                if (LItemManager.Instance.GetItem((int)roleCost.debrisType).Count >= roleCost.costDedirsNum) {
                    btnUnLock.setShowBtn((int)(roleCost.debrisType), roleCost.costDedirsNum);
                }

            }
            else {
                unLockDebris.gameObject.SetActive(false);
            }
        }
        else {
            btnType = 1;
            unLockDebris.gameObject.SetActive(false);
            // Level-up shows unless the plane is at MaxLevel and hiding was requested, and its
            // cost comes from upLVCost at the clamped level. Without a repair button, max-level
            // shows alongside it.
            if (GameDataSave.GetLevel(RoleType.T_Plane, curFollowC) < RoleCostData.self.MaxLevel || beHideUpLVBtn == false) {
                btnUpdate.gameObject.SetActive(true);
                btnUpdate.setShowBtn(RoleCostData.self.upLVCost[curFollowCLv].costType, RoleCostData.self.upLVCost[curFollowCLv].costNum);
                if (btnRepair == null) {
                    SetMaxLevel();
                }
            }
            if (btnRepair != null) {
                Data.SavePlayer saveData = Data.self._saveFollowC[curFollowC];
                // With a repair button present, max-level replaces repair only when beRepairBtn is
                // set, the plane is below MaxLevel and HP is full (compared as ints). In every
                // other case repair shows.
                if (AldeniaManager.GetInstance.beRepairBtn
                    && GameDataSave.GetLevel(RoleType.T_Plane, curFollowC) < RoleCostData.self.MaxLevel
                    && (int)saveData.Hp >= (int)saveData.MaxHp) {
                    SetMaxLevel();
                }
                else {
                    btnRepair.gameObject.SetActive(true);
                }
            }

            // The level-up marker, breathing animation and light are on below MaxLevel and off at
            // it.
            if (GameDataSave.GetLevel(RoleType.T_Plane, curFollowC) < RoleCostData.self.MaxLevel) {
                if (upLVDianTF) { upLVDianTF.gameObject.SetActive(true); }
                if (upLVAniBreath) { upLVAniBreath.enabled = true; }
                if (upLVAniLight) { upLVAniLight.gameObject.SetActive(true); }
            }
            else {
                if (upLVDianTF) { upLVDianTF.gameObject.SetActive(false); }
                if (upLVAniBreath) { upLVAniBreath.enabled = false; }
                if (upLVAniLight) { upLVAniLight.gameObject.SetActive(false); }
            }
        }
    }

    //先全部隐藏
    void hideTransform() {
        if (btnUnLock != null) { btnUnLock.gameObject.SetActive(false); }
        if (btnUpdate != null) { btnUpdate.gameObject.SetActive(false); }
        if (btnMaxLevel != null) { btnMaxLevel.gameObject.SetActive(false); }
        if (btnRepair != null) { btnRepair.gameObject.SetActive(false); }
    }

    public void BtnLoadProperty() {
        // Ignored unless the carport camera is in its NOMAL state, so it cannot start during
        // another camera move. It then swaps to the upgrade panel, passing on showSelectChapter.
        if (PanelCarport.self.camerachange.cameraMoveType != CameraMoveType.NOMAL) { return; }
        PanelSelectPlane.self.exitPanel();
        PanelPlaneUpdate.OpenPanel(PanelSelectPlane.self.showSelectChapter);
        PanelCarport.self.setCameraMoveChange(CameraMoveType.MOVEIN, 0, null);
    }

    private void SetMaxLevel() {
        if (btnMaxLevel != null) {
            btnMaxLevel.gameObject.SetActive(true);
            PayTypeEnum type = RoleCostData.self.maxLevelCost.costType;
            if (type == PayTypeEnum.RMB) {
                LPayItem pay = PaymentConfig.GetPayConfigItem(RoleCostData.self.maxLevelCost.buyItemId, 1, DealPayReason.ROLE_BUY);
                btnMaxLevel.setShowBtn(type, (int)pay.priceInRMB);
            }
            else {
                btnMaxLevel.setShowBtn(type, RoleCostData.self.maxLevelCost.costNum);
            }
        }
    }

    //==========解锁按钮============//
    public void BtnUnLock() {
        // Shards are tried first, and when UseItem succeeds the plane is bought and the method
        // stops. Otherwise it falls through to the RMB try-use check and finally to
        // unLockGameRoleBuy.
        if (roleCost.beUseDebris == true) {
            if (LItemManager.Instance.UseItem((int)roleCost.debrisType, roleCost.costDedirsNum, LogData.Get(LPayReason.ROLE_BUY, curFollowC + 20, 1))) {
                GameDataSave.BuyRole(RoleType.T_Plane, curFollowC);
                return;
            }
        }
        if (roleCost.buyRoleCost.costType == PayTypeEnum.RMB) {
            // This is the negation of the buy-tips test in PanelSelectPlane.BtnStart, so special
            // users reach the try-use panel from both places.
            if ((!AldeniaManager.GetInstance.IsForceValidateUIChannel() && Payment.GetInstance.GetIsSpecialUser()) || Data.self.isSimulateSpecialUser) {
                PanelTryUseRole.OpenPanel(RoleType.T_Plane, curFollowC, true, false, null);
                return;
            }
        }

        // The success and failure callbacks are empty, so this method does nothing itself after
        // the purchase.
        Data.self.unLockGameRoleBuy(RoleType.T_Plane, curFollowC, () => { }, () => { });
    }

    public void BtnUpdateLV() {
        AldeniaManager.GetInstance.SendPageLog(false, "升级按钮", "升级");
        Data.self.upLVGameRoleBuy(RoleType.T_Plane, curFollowC, false, () => { }, () => { });
    }

    public void BtnMaxLevel() {
        AldeniaManager.GetInstance.SendPageLog(false, "一键满级按钮", "一键满级");
        // Uses the same special-user test as BtnUnLock: special users get a gift panel for the
        // max-level item, and others go through maxLVGameRoleBuy.
        if ((!AldeniaManager.GetInstance.IsForceValidateUIChannel() && Payment.GetInstance.GetIsSpecialUser()) || Data.self.isSimulateSpecialUser) {
            PanelGiftNoNormal.OpenPanel((int)eItemType.Max1, RoleType.T_Plane, curFollowC, () => { });
        }
        else {
            Data.self.maxLVGameRoleBuy(RoleType.T_Plane, curFollowC, () => { }, () => { });
        }
    }

    public void BtnRepair() {
        AldeniaManager.GetInstance.SendPageLog(false, "修复", "角色主动修复界面");
        // Reads Data.self.curFollowCI directly rather than the cached curFollowC.
        PanelRepairTips.OpenPanel(RoleType.T_Plane, Data.self.curFollowCI);
    }
}
