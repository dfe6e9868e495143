/*
 * Drives the tank action buttons for Data.self.curPlayerI. showBtn records that tank and shows
 * unlock, upgrade, max level or repair with their costs. showInitAni replays the reveal, adding a
 * 0.2 s delay before max level. The Btn handlers buy through Data.self, open popups or switch to
 * the upgrade panel, and refresh redraws whichever tank panel is open. showBtn must run first,
 * because the other methods read the curPlayer, roleCost and beHideUpLvBtn values it sets.
 */
using System.Collections;
using UnityEngine;

//坦克的解锁/升级/满级/修复按钮（同PlaneBtnContrl）
public class TanksBtnCntrl : MonoBehaviour
{
    public ShowCostBtn btnUnLock;
    public ShowCostBtn btnUpdate;
    public ShowCostBtn btnMaxLevel;
    public Transform btnRepair;

    RoleCost roleCost;
    int curPlayer;
    bool beHideUpLvBtn;

    public void showInitAni()
    {
        btnUnLock.gameObject.SetActive(false);
        btnUpdate.gameObject.SetActive(false);
        btnMaxLevel.gameObject.SetActive(false);
        StartCoroutine(showBtnAni());
    }

    /// <summary>
    /// Replays the reveal without setting any costs. An unowned tank shows only unlock. Otherwise
    /// upgrade appears at once and, after 0.2 s, max level appears unless a repair button exists
    /// and is active. showInitAni hides the other three buttons first but leaves repair alone.
    /// </summary>
    IEnumerator showBtnAni()
    {
        if (!GameDataSave.BeHas(RoleType.T_Tank, curPlayer))
        {
            btnUnLock.gameObject.SetActive(true);
        }
        else if (GameDataSave.GetLevel(RoleType.T_Tank, curPlayer) < RoleCostData.self.MaxLevel || !beHideUpLvBtn)
        {
            btnUpdate.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            if (btnRepair == null || !btnRepair.gameObject.activeSelf) btnMaxLevel.gameObject.SetActive(true);
        }
    }

    public void showBtn(bool beHideUpLVBtn)
    {
        beHideUpLvBtn = beHideUpLVBtn;
        curPlayer = Data.self.curPlayerI;
        int lv = GameDataSave.GetLevel(RoleType.T_Tank, curPlayer);
        int maxLv = RoleCostData.self.MaxLevel;
        roleCost = RoleCostData.self.buyTankCost[curPlayer];
        hideTransform();
        if (!GameDataSave.BeHas(RoleType.T_Tank, curPlayer))
        {
            PayTypeEnum type = roleCost.buyRoleCost.costType;
            btnUnLock.gameObject.SetActive(true);
            // RMB unlocks show the configured RMB price truncated to int, for example 6.0 becomes
            // 6. Other currencies show costNum.
            btnUnLock.setShowBtn(type, type == PayTypeEnum.RMB ? (int)PaymentConfig.GetPayConfigItem(roleCost.buyRoleCost.buyItemId, 1, DealPayReason.ROLE_BUY).priceInRMB : roleCost.buyRoleCost.costNum);
            return;
        }
        // At max level the upgrade button still appears when beHideUpLVBtn is false.
        if (lv < maxLv || !beHideUpLVBtn)
        {
            // The cost index is the current level, clamped at max level. With MaxLevel 10, level 3
            // reads upLVCost[3] and level 10 reads upLVCost[9].
            var upCost = RoleCostData.self.upLVCost[lv < maxLv ? lv : maxLv - 1];
            btnUpdate.gameObject.SetActive(true);
            btnUpdate.setShowBtn(upCost.costType, upCost.costNum);
            // Without a repair button, max level always accompanies upgrade. With one, the block
            // below decides instead.
            if (btnRepair == null) SetMaxLevel();
        }
        if (btnRepair != null)
        {
            Data.SavePlayer saveData = Data.self._savePlayer[curPlayer];
            // Max level replaces repair only when beRepairBtn is set, the tank is below max level,
            // and its Hp, truncated to int, is at least MaxHp. In every other case repair shows,
            // including when the upgrade branch was skipped.
            if (AldeniaManager.GetInstance.beRepairBtn && lv < maxLv && (int)saveData.Hp >= (int)saveData.MaxHp) SetMaxLevel();
            else btnRepair.gameObject.SetActive(true);
        }
    }

    void hideTransform()
    {
        btnUnLock.gameObject.SetActive(false);
        btnUpdate.gameObject.SetActive(false);
        btnMaxLevel.gameObject.SetActive(false);
        if (btnRepair != null) btnRepair.gameObject.SetActive(false);
    }

    void SetMaxLevel()
    {
        PayTypeEnum type = RoleCostData.self.maxLevelCost.costType;
        btnMaxLevel.gameObject.SetActive(true);
        btnMaxLevel.setShowBtn(type, type == PayTypeEnum.RMB ? (int)PaymentConfig.GetPayConfigItem(RoleCostData.self.maxLevelCost.buyItemId, 1, DealPayReason.ROLE_BUY).priceInRMB : RoleCostData.self.maxLevelCost.costNum);
    }

    //买到或升级后刷新所在界面
    void refresh()
    {
        if (PanelTankUpdate.bePanelActive()) PanelTankUpdate.self.showDetials(false);
        else PanelSelectTank.self.showDetials(false);
    }

    bool beSpecialUser()
    {
        // Counts as special when the channel does not force validation and the payment SDK reports
        // a special user; isSimulateSpecialUser alone is also enough.
        return (!AldeniaManager.GetInstance.IsForceValidateUIChannel() && Payment.GetInstance.GetIsSpecialUser()) || Data.self.isSimulateSpecialUser;
    }

    public void BtnUnLock()
    {
        // Only RMB unlocks by special users divert to the try-use panel. Every other unlock buys
        // directly, with refresh on success and an empty failure callback.
        if (roleCost.buyRoleCost.costType == PayTypeEnum.RMB && beSpecialUser())
        {
            PanelTryUseRole.OpenPanel(RoleType.T_Tank, curPlayer, true, false, null);
            return;
        }
        Data.self.unLockGameRoleBuy(RoleType.T_Tank, curPlayer, refresh, () => { });
    }

    public void BtnUpdateLV()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "升级按钮", "升级");
        Data.self.upLVGameRoleBuy(RoleType.T_Tank, curPlayer, false, refresh, () => { });
    }

    public void BtnMaxLv()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "一键满级按钮", "一键满级");
        // Special users get the Max1 gift popup, with refresh passed along, instead of a direct
        // purchase.
        if (beSpecialUser()) PanelGiftNoNormal.OpenPanel((int)eItemType.Max1, RoleType.T_Tank, curPlayer, refresh);
        else Data.self.maxLVGameRoleBuy(RoleType.T_Tank, curPlayer, refresh, () => { });
    }

    public void BtnRepair()
    {
        AldeniaManager.GetInstance.SendPageLog(false, "修复", "角色主动修复界面");
        PanelRepairTips.OpenPanel(RoleType.T_Tank, Data.self.curPlayerI);
    }

    public void BtnLoadProperty()
    {
        // Ignored while the carport camera's move type is anything other than NOMAL.
        if (PanelCarport.self.camerachange.cameraMoveType != CameraMoveType.NOMAL) { return; }
        PanelSelectTank.self.exitPanel();
        // The select panel's showSelectChapter is handed to the upgrade panel before the camera
        // starts moving in.
        PanelTankUpdate.OpenPanel(PanelSelectTank.self.showSelectChapter);
        PanelCarport.self.setCameraMoveChange(CameraMoveType.MOVEIN, 0, null);
    }
}
