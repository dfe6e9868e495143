/*
 * Runs a single shop panel that switches between gold, diamond and gift tabs. OpenPanel finds an
 * existing instance under the UI canvas, or loads the "Shop" prefab from Resources, then activates
 * it on the gold tab. While enabled, the panel pushes an exit action onto UiMgr's PanelAction list
 * and registers its depth. OnDisable removes the last action and the depth entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelGameShop : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it stays null until a panel object has awoken.
	/// </summary>
	public static PanelGameShop self;

    public GoldScrollView goldScrollView;

    public DiamondScrollView diamondScrollView;

    public GiftScrollView giftScrollView;

    public static bool bePanelActive()
    {
        if (self == null || !self.gameObject.activeSelf)
            return false;

        return true;
    }

    public static void OpenPanel()
    {
        if (self == null)
        {
            Transform _trans = UiMgr.self.uiCanvas.transform.Find("Shop");
            if (_trans)
                self = _trans.GetComponent<PanelGameShop>();
        }
        // Reached only if no component was found on the canvas. The new instance's Awake sets
        // self, but openPanel is called on the new component directly.
        if (self == null)
        {
            GameObject panelObj = Resources.Load("Shop") as GameObject;
            GameObject childObj = Instantiate(panelObj);
            childObj.transform.SetParent(UiMgr.self.uiCanvas.transform, false);
            childObj.transform.GetComponent<PanelGameShop>().openPanel();
        }
        else
            self.openPanel();
    }

    void Awake() 
    {
        self = this;
    }

    void OnEnable()
    {
        // The action is pushed on enable and the last one is popped on disable. This pairing holds
        // only if panels close in the reverse order they opened.
        UiMgr.self.PanelAction.Add(() => { exitPanel(); });
        UiDepth.self.SetPanelDepthOrder(gameObject);
    }


    void OnDisable()
    {
        UiDepth.self.RemovePanelDepthOrder();

        // The count check stops RemoveAt from throwing when the list is empty.
        if (UiMgr.self.PanelAction.Count >= 1)
            UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
    }

    public void openPanel()
    {
        gameObject.SetActive(true);

        ShowViewIndex(0);
    }

    public void exitPanel()
    {
        gameObject.SetActive(false);
    }
	
	public void BtnBack(){

        // Logs a page event for the first active panel of the three, checked in this order.
        if (PanelSelectTank.bePanelActive())
            AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "熊大坦克选择界面");
        else if (PanelSelectPlane.bePanelActive())
            AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "熊二飞机选择界面");
        else if (PanelSelectChapter.bePanelActive())
            AldeniaManager.GetInstance.SendPageLog(false, "返回按钮", "关卡界面");

        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        exitPanel();
	}
    //金币Button点击
    public void BtnGold()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        ShowViewIndex(0);
    }
    //钻石Button点击
    public void BtnDiamond()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        ShowViewIndex(1);
    }
    //礼包Button点击
    public void BtnGift()
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        ShowViewIndex(2);
    }


    /// <summary>
    /// All three views are deactivated first, so exactly one ends up active. Any index other than 0
    /// or 1, including negatives, selects the gift view, which refreshes itself in its OnEnable.
    /// </summary>
    public void ShowViewIndex(int index)
    {
        goldScrollView.gameObject.SetActive(false);
        diamondScrollView.gameObject.SetActive(false);
        giftScrollView.gameObject.SetActive(false);

        if (index == 0)
        {
            goldScrollView.gameObject.SetActive(true);
        }
        else if (index == 1)
        {
            diamondScrollView.gameObject.SetActive(true);
        }
        else
        {
            giftScrollView.gameObject.SetActive(true);
        }
    }
}
