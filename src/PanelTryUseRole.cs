/*
 * Role purchase prompt: OpenPanel stores the role type, index and success callback on the cached
 * panel, overwriting earlier ones, and labels it with the type and a 1-based number. BtnBuy hands
 * the purchase to Data.unLockGameRoleBuy. Its success callback hides the panel, redraws whichever
 * selection panel is active and then runs successAction. Its failure callback is empty, so the
 * panel stays open.
 */
using UnityEngine;
using UnityEngine.UI;

//特殊用户：试用或购买角色（试用在战斗里，这里只有购买）
public class PanelTryUseRole : MonoBehaviour
{
    public const string panelName = "PanelTryUseRole";

    public static PanelTryUseRole self;

    public static void OpenPanel(RoleType roleType, int roleI, bool showBuy, bool beTry, System.Action successAction)
    {
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel) self = panel.GetComponent<PanelTryUseRole>();
        }
        self.roleType = roleType;
        self.roleI = roleI;
        self.successAction = successAction;
        // roleI is 0-based, so roleI 2 is labelled 3, the same numbering SortCompent uses.
        self.roleText.text = (roleType == RoleType.T_Tank ? "坦克" : "飞机") + (roleI + 1);
        self.gameObject.SetActive(true);
    }

    public Text roleText;

    RoleType roleType;
    int roleI;
    System.Action successAction;

    void OnEnable()
    {
        UiDepth.self.SetPanelDepthOrder(gameObject);
        UiMgr.self.PanelAction.Add(() => { BtnBack(); });
    }

    void OnDisable()
    {
        UiDepth.self.RemovePanelDepthOrder();
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    public void BtnBuy()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Click);
        Data.self.unLockGameRoleBuy(roleType, roleI, () =>
        {
            gameObject.SetActive(false);
            if (PanelSelectTank.bePanelActive()) PanelSelectTank.self.showDetials(false);
            if (PanelSelectPlane.bePanelActive()) PanelSelectPlane.self.showDetials(false);
            if (successAction != null) successAction();
        }, () => { });
    }

    public void BtnBack()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        gameObject.SetActive(false);
    }
}
