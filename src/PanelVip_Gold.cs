/*
 * Offer to buy the gold VIP tier. It works like the diamond offer but is keyed to truevip1,
 * PanelVip.beBuyVip1 and tier index 0 for PanelVip.BuyVip. Opening with gamesuccesspop pauses time
 * until exitPanel, which then unpauses and opens PanelGameSuccess. The back button, the
 * UiMgr.PanelAction entry pushed in OnEnable and a successful purchase all close the panel through
 * exitPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelVip_Gold : MonoBehaviour
{
	public const string panelName = "PanelVip_Gold";
	
	public static PanelVip_Gold self;
	public Button btnBack;
    public Button btnVIP_YG;
    public Button btnVIP_KS;

    bool beGameSuccessPop;
    System.Action successAction;

    public static void OpenPanel(bool gamesuccesspop, System.Action successAction = null)
	{
		// The first call finds the panel through UiMgr and caches it in self; the panel must exist
		// there.
		if (self == null)
		{
			Transform transform = UiMgr.self.GetPanel(panelName);
			if (transform)
			{
				self = transform.GetComponent<PanelVip_Gold>();
			}
		}
		self.openPanel(gamesuccesspop, successAction);
	}
	
	public void Awake()
	{
		EventTriggerListener.Get(btnBack.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnVIP_YG.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(btnVIP_KS.gameObject).onClick = OnButtonClick;
    }
	void OnEnable()
	{
		UiDepth.self.SetPanelDepthOrder(gameObject);
		UiMgr.self.PanelAction.Add(() =>
		{
			BtnBack();
		});
	}
	void OnDisable()
	{
		// Removes the depth slot and the last back action, pairing with OnEnable.
		UiDepth.self.RemovePanelDepthOrder();
		if (UiMgr.self.PanelAction.Count >= 1)
		{
			UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
		}
	}
	
	public void openPanel(bool gamesuccesspop, System.Action successAction = null)
	{
		// OnEnable runs here, before the flag is stored, but its pushed back action reads
		// beGameSuccessPop only when invoked, so it sees the new value.
		gameObject.SetActive(true);

        beGameSuccessPop = gamesuccesspop;
        this.successAction = successAction;

        ShowDetials();


        if (beGameSuccessPop)
        {
            TimeScale.SetPause(true);
        }
    }

    void ShowDetials()
    {
        btnVIP_YG.gameObject.SetActive(!PanelVip.beBuyVip1);
        btnVIP_KS.gameObject.SetActive(!PanelVip.beBuyVip1);
    }

    public void exitPanel()
	{
		gameObject.SetActive(false);

        if (beGameSuccessPop)
        {
            TimeScale.SetPause(false);
            PanelGameSuccess.OpenPanel();
        }
    }
	
	public void OnButtonClick(GameObject go)
	{
		SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);

        if (go == btnBack.gameObject)
		{
			BtnBack();
		}
        else if (go == btnVIP_YG.gameObject || go == btnVIP_KS.gameObject)
        {
            BtnVIP();
        }
    }

    public void BtnBack()
	{
		exitPanel();
	}
    public void BtnVIP()
    {
        if (PanelVip.beBuyVip1)
            return;

        // On any result other than success nothing changes and the panel stays open.
        Payment.GetInstance.CallBuyItemCharge((int)eItemType.truevip1, (PayResult payResult, int num, int payType) =>
        { 
            if (payResult.code == PayResultCode.success)
            {
                PanelVip.BuyVip(0, true);

                ShowDetials();
                exitPanel();
                if (successAction != null)
                    successAction();
            }
        },
        (int)eItemType.truevip1,
        1, LPayReason.guide, true);
    }
}
