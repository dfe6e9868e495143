using UnityEngine;

public class ShowTanks : MonoBehaviour {

    public Transform[] uiTank;
    public Transform[] tanksItems;

    Transform[] tanks = new Transform[Data.MaxFollowC];

    void Awake() {
        int curFollowCIndex = Data.self.curFollowCI;
        ShowRole(curFollowCIndex);
    }

    void ShowRole(int roleI) {
        if (tanks[roleI] == null) {
            tanks[roleI] = Instantiate(Data.self.UiRole_Tank[roleI]);
            tanks[roleI].SetParent(tanksItems[roleI], false);
        }
    }

    //--显示目前角色--//
    public void showTanks(int roleI) {
        hideTanks();
        ShowRole(roleI);
        uiTank[roleI].gameObject.SetActive(true);
    }

    void hideTanks() {
        for (int i = 0; i < uiTank.Length; i++) {
            uiTank[i].gameObject.SetActive(false);
        }
    }
}
