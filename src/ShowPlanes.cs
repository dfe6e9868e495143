/*
 * Keeps one slot per plane index and creates each model from Data.self.UiRole_Plane only the first
 * time that index is shown, parenting it under the matching planesItems entry. showPlanes
 * deactivates every uiPlane entry and then activates only the one for roleI.
 */
using UnityEngine;

public class ShowPlanes : MonoBehaviour {

    public Transform[] uiPlane;
    public Transform[] planesItems;

    Transform[] planes = new Transform[Data.MaxFollowC];

    void Awake() {
        int curFollowCIndex = Data.self.curFollowCI;
        ShowRole(curFollowCIndex);
    }

    void ShowRole(int planeI) {
        if (planes[planeI] == null) {
            planes[planeI] = Instantiate(Data.self.UiRole_Plane[planeI]);
            planes[planeI].SetParent(planesItems[planeI], false);
        }
    }


    //--显示目前角色--//
    public void showPlanes(int roleI) {
        hidePlanes();
        ShowRole(roleI);
        uiPlane[roleI].gameObject.SetActive(true);
    }

    void hidePlanes() {
        for (int i = 0; i < uiPlane.Length; i++) {
            uiPlane[i].gameObject.SetActive(false);
        }
    }
}
