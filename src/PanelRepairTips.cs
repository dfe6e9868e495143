/*
 * Repair prompt for one role: OpenPanel stores the role type and index on the cached panel and
 * labels it with the type and a 1-based number, so roleI 0 shows as 1. BtnRepair has no payment
 * step: it sets Hp to MaxHp on the matching save entry, hides the panel and redraws whichever of
 * the tank or plane selection panels is active. BtnBack only hides it.
 */
using UnityEngine;
using UnityEngine.UI;

//角色修复提示：免费修复，血量回满
public class PanelRepairTips : MonoBehaviour
{
    public const string panelName = "PanelRepairTips";

    public static PanelRepairTips self;

    public static void OpenPanel(RoleType roleType, int roleI)
    {
        if (self == null)
        {
            Transform panel = UiMgr.self.GetPanel(panelName);
            if (panel) self = panel.GetComponent<PanelRepairTips>();
        }
        self.roleType = roleType;
        self.roleI = roleI;
        self.roleText.text = (roleType == RoleType.T_Tank ? "修复坦克" : "修复飞机") + (roleI + 1);
        self.gameObject.SetActive(true);
    }

    public Text roleText;

    RoleType roleType;
    int roleI;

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

    public void BtnRepair()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Click);
        // Tanks index Data's _savePlayer and any other type _saveFollowC, so roleI must be valid
        // for the chosen list.
        Data.SavePlayer save = roleType == RoleType.T_Tank ? Data.self._savePlayer[roleI] : Data.self._saveFollowC[roleI];
        save.Hp = save.MaxHp;
        gameObject.SetActive(false);
        if (PanelSelectTank.bePanelActive()) PanelSelectTank.self.showDetials(false);
        if (PanelSelectPlane.bePanelActive()) PanelSelectPlane.self.showDetials(false);
    }

    public void BtnBack()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        gameObject.SetActive(false);
    }
}
