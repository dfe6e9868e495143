/*
 * Purchase prompt for a single gift pack. OpenPanel finds the shared instance through UiMgr,
 * stores the item id, role and success callback, then activates the panel and lets ShowDetials set
 * the price text and reveal the matching gift picture. The buy button sends currency packs to
 * Payment and the max-level pack to Data.self.maxLVGameRoleBuy. On success the panel closes before
 * the caller's callback runs. While enabled, the panel holds a depth slot and the last entry of
 * UiMgr.PanelAction, which closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelGiftNoNormal : MonoBehaviour
{
	public const string panelName = "PanelGiftNoNormal";
	
	public static PanelGiftNoNormal self;

    //用于弹出礼包界面的时候，有的玩家意识到自己点错了，想关闭界面，但是已经弹出了，就是要关闭还没出来！
    public GameObject btnBuyObj;
    public GameObject btnBackObj;

    //需要动态变换显示的东西
    public Text buyText;
    public GameObject[] giftShows;

    int itemId;
    RoleType roleType;
    int roleI;
    System.Action successAction;

    /// <summary>
    /// False when the panel was never found or is currently hidden.
    /// </summary>
    public static bool bePanelActive()
    {
        if (self == null || !self.gameObject.activeSelf)
            return false;
        return true;
    }

    public static void OpenPanel(int itemId, RoleType roleType, int roleI, System.Action successAction)
	{
		// Looked up only on first use; the panel must exist in UiMgr, since self is used below
		// without a further check.
		if (self == null)
		{
			Transform transform = UiMgr.self.GetPanel(panelName);
			if (transform)
			{
				self = transform.GetComponent<PanelGiftNoNormal>();
			}
		}
        self.openPanel(itemId, roleType, roleI, successAction);
	}
	
	void Awake()
	{
        if (btnBuyObj)
		    EventTriggerListener.Get(btnBuyObj.gameObject).onClick = OnButtonClick;
        if (btnBackObj)
            EventTriggerListener.Get(btnBackObj.gameObject).onClick = OnButtonClick;
    }
	void OnEnable()
	{
		UiDepth.self.SetPanelDepthOrder(gameObject);
		// Pushed on enable and popped from the end on disable, so open panels must close in
		// reverse order for each one to remove its own entry.
		UiMgr.self.PanelAction.Add(() =>
		{
			exitPanel();
		});
	}
	void OnDisable()
	{
		UiDepth.self.RemovePanelDepthOrder();
		if (UiMgr.self.PanelAction.Count >= 1)
		{
			UiMgr.self.PanelAction.RemoveAt(UiMgr.self.PanelAction.Count - 1);
		}
	}
	
	void openPanel(int itemId, RoleType roleType, int roleI, System.Action successAction)
	{
        this.itemId = itemId;
        this.roleType = roleType;
        this.roleI = roleI;
        this.successAction = successAction;

        gameObject.SetActive(true);

        ShowDetials();

    }

    //显示礼包该有的属性
    void ShowDetials()
    {
        // Hides every picture first so only the matched one shows. An unlisted itemId leaves all
        // pictures hidden and buyText unchanged. giftShows needs at least five entries.
        foreach(var tempGO in giftShows)
        {
            tempGO.SetActive(false);
        }

        switch(itemId)
        {
            case (int)eItemType.Max1: //十元角色满级
                buyText.text = "花费十元购买当前角色一键满级";
                giftShows[0].SetActive(true);
                break;
            case (int)eItemType.property1: //六元30000金币
                buyText.text = "花费六元购买金币30000";
                giftShows[1].SetActive(true);
                break;
            case (int)eItemType.property2:
                buyText.text = "花费十八元购买金币150000";
                giftShows[2].SetActive(true);
                break;
            case (int)eItemType.property3:
                buyText.text = "花费二元购买钻石20";
                giftShows[3].SetActive(true);
                break;
            case (int)eItemType.property4:
                buyText.text = "花费十二元购买钻石180";
                giftShows[4].SetActive(true);
                break;
        }

    }

    public void exitPanel()
	{
		gameObject.SetActive(false);
    }
	
	/// <summary>
	/// Every button plays the same back sound before acting.
	/// </summary>
	void OnButtonClick(GameObject go)
	{
		SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);

        if (go == btnBackObj)
		{
			exitPanel();
		}
        else if (go == btnBuyObj)
        {
            BtnBuy();
        }
    }

    public void BtnBuy()
    {
        // The two currency branches differ only in the third argument passed to CallBuyItemCharge.
        if (itemId == (int)eItemType.property1 || itemId == (int)eItemType.property2)
        {
            Payment.GetInstance.CallBuyItemCharge(itemId, (PayResult payResult, int num, int payType) =>
            {
                if (payResult.code == PayResultCode.success)
                {
                    exitPanel();
                    if (successAction != null)
                        successAction();
                }
            }, 
            2, 
            1, LPayReason.guide, true);
        }else if (itemId == (int)eItemType.property3 || itemId == (int)eItemType.property4)
        {
            Payment.GetInstance.CallBuyItemCharge(itemId, (PayResult payResult, int num, int payType) =>
            {
                if (payResult.code == PayResultCode.success)
                {
                    exitPanel();
                    if (successAction != null)
                        successAction();
                }
            },
            1,
            1, LPayReason.guide, true);
        }else if (itemId == (int)eItemType.Max1)
        {
            // Uses the role stored by openPanel; on failure the panel stays open.
            Data.self.maxLVGameRoleBuy(roleType, roleI,
                ()=>
                {
                    exitPanel();
                    if (successAction != null)
                        successAction();
                },
                ()=>
                {
                    //购买失败
                });
        }
    }
}
