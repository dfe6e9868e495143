/*
 * Forwards clicks from ten buttons to PanelSelectTank or to its tanksBtnContrl. Start registers
 * the single OnButtonClick handler on every button through EventTriggerListener. The handler tells
 * buttons apart by comparing the clicked GameObject with each field. No click does anything while
 * the panel's canClick is false. OnEnable shows or hides the treasure button each time the object
 * becomes active, following InitSet's BeDisappearLottery flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnControlSelectTank : MonoBehaviour {

    public PanelSelectTank panelSelectTank;
    public Button btnBack;
    public Button btnStart;
    public Button btnLeft;
    public Button btnRight;
    public Button btnFindTreasure;
    public Button btnVip;
    public Button btnUnLock;
    public Button btnRepair;
    public Button btnUpgrade;
    public Button btnMaxLevel;

    private void Start() {
        // Every button shares one handler, so a new button needs both a registration here and a
        // branch in OnButtonClick. A registered button with no branch only plays the back sound.
        EventTriggerListener.Get(btnStart.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnBack.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnLeft.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnRight.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnFindTreasure.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnUnLock.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnRepair.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnUpgrade.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnVip.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnMaxLevel.gameObject).onClick = OnButtonClick;
    }

    private void OnEnable() {
        // This check runs on every enable, not once, so the button's visibility follows the
        // current BeDisappearLottery value each time the object is shown.
        if (btnFindTreasure && InitSet.self.BeDisappearLottery) {
            btnFindTreasure.gameObject.SetActive(false);
        }
        else if(btnFindTreasure) {
            btnFindTreasure.gameObject.SetActive(true);
        }
    }

    void OnButtonClick(GameObject go) {
        // This guard covers the whole handler: while canClick is false, no sound plays and no
        // branch runs.
        if (!panelSelectTank.canClick) { return; }
        // Only Start plays the click sound and passes true to BtnStart. Every other button plays
        // the back sound before its branch runs.
        if (go == btnStart.gameObject) {
            SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Click);
            panelSelectTank.BtnStart(true);
        }
        else {
            SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
            if (go == btnBack.gameObject) {
                panelSelectTank.BtnBack();
            }
            else if (go == btnLeft.gameObject) {
                panelSelectTank.BtnLeft();
            }
            else if (go == btnRight.gameObject) {
                panelSelectTank.BtnRight();
            }
            else if (go == btnFindTreasure.gameObject) {
                panelSelectTank.BtnFindTreasure();
            }
            else if (go == btnUnLock.gameObject) {
                // Unlock, repair, upgrade and max-level act through the panel's tanksBtnContrl
                // instead of calling the panel directly.
                panelSelectTank.tanksBtnContrl.BtnUnLock();
            }
            else if (go == btnRepair.gameObject) {
                panelSelectTank.tanksBtnContrl.BtnRepair();
            }
            else if (go == btnUpgrade.gameObject) {
                panelSelectTank.tanksBtnContrl.BtnLoadProperty();
            }
            else if (go==btnVip.gameObject) {
                panelSelectTank.BtnVip();
            }
            else if(go==btnMaxLevel.gameObject) {
                panelSelectTank.tanksBtnContrl.BtnMaxLv();
            }
        }
    }
}
