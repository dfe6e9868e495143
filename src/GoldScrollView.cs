/*
 * Shows gold-purchase slots from GoldBuyData and handles buying gold either with real money or by
 * spending another in-game currency. Awake binds the buttons, Start fills the slots, and a click
 * maps to its slot index for BtnBuy. RMB entries go through the same special-user check and charge
 * call as the diamond view. Other cost types try to deduct costNum of the matching pay-type item
 * and add buyNum gold. When that deduction fails, a panel is opened to obtain more currency, and
 * its callback retries the deduction.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GoldBuyData
{
    [CNName("购买金币数")]
    public int buyNum;

    [CNName("消耗类型")]
    public PayTypeEnum costType;

    [CNName("购买ItemID")]
    public ItemEnum buyItemEnum;

    [CNName("价格")]
    public int costNum;
}

public class GoldScrollView : MonoBehaviour {

    public Button[] btnBuyTF;

    [System.Serializable]
    public class ShowCompentTF
    {
        public SpriteNumber buyNumTF;
        /// <summary>
        /// getNumTF is deactivated for every configured slot in showGoldBuyDatas.
        /// </summary>
        public Text getNumTF;

        public PayTypeEnum costType;

        [KV.VisibilityWithEnumAttribute("costType", true, new int[] { (int)PayTypeEnum.RMB })]
        public SpriteNumber costNumSprite;
		
		public Text costNumTX;
    }

    public ShowCompentTF[] showTF;

    public GoldBuyData[] goldBuyDatas;

	void Awake () {
        for (int i = 0; i < btnBuyTF.Length; i++)
        {
            EventTriggerListener.Get(btnBuyTF[i].gameObject).onClick = OnButtonClick;
        }
	}

    void Start()
    {
        showGoldBuyDatas();
    }

    public void showGoldBuyDatas()
    {
        for (int i = 0; i < showTF.Length; i++)
        {
            if (i < goldBuyDatas.Length)
            {
                if (showTF[i].getNumTF)
                    showTF[i].getNumTF.gameObject.SetActive(false);

                // RMB entries show the payment config's price on the sprite number; other cost
                // types print costNum from the data entry as text.
                if (goldBuyDatas[i].costType == PayTypeEnum.RMB)
                {
                    LPayItem payConfig = PaymentConfig.GetPayConfigItem((int)goldBuyDatas[i].buyItemEnum, 1, DealPayReason.IAP);
                    if (showTF[i].buyNumTF)
                        showTF[i].buyNumTF.setNumber(goldBuyDatas[i].buyNum);
                    if (showTF[i].costNumSprite)
                        showTF[i].costNumSprite.setNumber(payConfig.priceInRMB);
                }
                else
                {
                    if (showTF[i].buyNumTF)
                        showTF[i].buyNumTF.setNumber(goldBuyDatas[i].buyNum);
					if (showTF[i].costNumTX)
						showTF[i].costNumTX.text = goldBuyDatas[i].costNum.ToString();
                }
            }
        }
    }

    void OnButtonClick(GameObject go)
    {
        SoundEffectMgr.self.SetPlayEffectAC(SoundEffectMgr.self.E_Btn_Back);
        for (int i = 0; i < btnBuyTF.Length; i++)
        {
            if (go == btnBuyTF[i].gameObject)
            {
                BtnBuy(i);
                return;
            }
        }
    }

    void BtnBuy(int index)
    {
        if (goldBuyDatas[index].costType == PayTypeEnum.RMB)
        {
            if ((!AldeniaManager.GetInstance.IsForceValidateUIChannel() && Payment.GetInstance.GetIsSpecialUser())
                || Data.self.isSimulateSpecialUser)
            {
                PanelGiftNoNormal.OpenPanel((int)goldBuyDatas[index].buyItemEnum, RoleType.T_Tank, 0,()=> {
                });
            }
            else
            {
                // The callback is empty, so the view does nothing further when the charge returns.
                Payment.GetInstance.CallBuyItemCharge((int)goldBuyDatas[index].buyItemEnum, (PayResult payResult, int num, int payType) =>
                {
                    

                }, ItemID.GOLD, (int)Use_Num.USE_NUM_ONE, LPayReason.Gold_Shop_Buy);
            }
        }
        else
        {
            // UseItem returning true means the cost was deducted. Only then does the final else
            // branch add buyNum gold.
            if (!LItemManager.Instance.UseItem(ItemID.GetPayTypeItemId(goldBuyDatas[index].costType), goldBuyDatas[index].costNum, LogData.Get(LPayReason.Gold_Shop_Buy, (int)goldBuyDatas[index].buyItemEnum, 1)))
            {
                // Both recovery paths retry the same UseItem inside their callback and add gold
                // only when that second deduction succeeds.
                if ((!AldeniaManager.GetInstance.IsForceValidateUIChannel() && Payment.GetInstance.GetIsSpecialUser())
                     || Data.self.isSimulateSpecialUser)
                {
                    // Unlike the RMB path, the panel here is opened for the GOLD item, not the
                    // entry's buyItemEnum.
                    PanelGiftNoNormal.OpenPanel((int)ItemEnum.GOLD, RoleType.T_Tank, 0,()=> {
                        if (LItemManager.Instance.UseItem(ItemID.GetPayTypeItemId(goldBuyDatas[index].costType), goldBuyDatas[index].costNum, LogData.Get(LPayReason.Gold_Shop_Buy, (int)goldBuyDatas[index].buyItemEnum, 1)))
                        {
                            LItemManager.Instance.AddItem(ItemID.GOLD,goldBuyDatas[index].buyNum);
                        }
                    });
                }
                else
                {
                    // The callback acts only on SUCCEED; any other result code skips the retry and
                    // adds no gold.
                    PanelRMBTips.OpenPanel((int)ItemEnum.GOLD, (int)goldBuyDatas[index].buyItemEnum,(PayResultCode payResule)=> {
                        if(payResule == PayResultCode.SUCCEED)
                        {
                            if (LItemManager.Instance.UseItem(ItemID.GetPayTypeItemId(goldBuyDatas[index].costType), goldBuyDatas[index].costNum, LogData.Get(LPayReason.Gold_Shop_Buy, (int)goldBuyDatas[index].buyItemEnum, 1)))
                            {
                                LItemManager.Instance.AddItem(ItemID.GOLD,goldBuyDatas[index].buyNum);
                            }
                        }
                    });
                }

            }
            else
            {
                LItemManager.Instance.AddItem(ItemID.GOLD, goldBuyDatas[index].buyNum);
            }
        }
    }
}
