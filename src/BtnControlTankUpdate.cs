/*
 * Forwards clicks from six buttons to PanelTankUpdate and its tanksBtnCntrl, using one handler
 * that Start registers on each button. Clicks are ignored while the panel's canClick is false.
 * Otherwise the back sound plays and the branch matching the clicked GameObject runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnControlTankUpdate : MonoBehaviour {

    public PanelTankUpdate panelTankUpdate;
    public Button btnBack;
    public Button btnLeft;
    public Button btnRight;
    public Button btnUnLock;
    public Button btnUpLv;
    public Button btnMaxLevel;

    private void Start() {
        EventTriggerListener.Get(btnBack.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnLeft.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnRight.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnUnLock.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnUpLv.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnMaxLevel.gameObject).onClick = OnButtonClick;
    }

    void OnButtonClick(GameObject go) {
        if (!panelTankUpdate.canClick) { return; }
        // Back is matched before the shared branch. A clicked object that matches no field only
        // gets the sound.
        if (go == btnBack.gameObject) {
            SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
            panelTankUpdate.BtnBack();
        }
        else {
            SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
            if (go == btnLeft.gameObject) {
                panelTankUpdate.BtnLeft();
            }
            else if (go == btnRight.gameObject) {
                panelTankUpdate.BtnRight();
            }
            else if (go == btnUnLock.gameObject) {
                // Unlock, level-up and max-level act through the panel's tanksBtnCntrl, not
                // through the panel itself.
                panelTankUpdate.tanksBtnCntrl.BtnUnLock();
            }
            else if (go == btnUpLv.gameObject) {
                panelTankUpdate.tanksBtnCntrl.BtnUpdateLV();
            }
            else if (go == btnMaxLevel.gameObject) {
                panelTankUpdate.tanksBtnCntrl.BtnMaxLv();
            }
        }
    }
}
