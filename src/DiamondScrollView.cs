/*
 * Fills a row of diamond-purchase slots from DiamondBuyData entries set in the inspector, and
 * turns button clicks into purchases. Awake wires each button to OnButtonClick, and Start fills
 * the slots once. A click is mapped back to its slot index by matching the clicked GameObject
 * against btnBuyTF. BtnBuy then either opens a gift panel for users flagged as special (or
 * simulated as special) or starts a charge through Payment.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DiamondBuyData
{
    [CNName("购买钻石数")]
    public int buyNum;

    [CNName("消耗类型")]
    public PayTypeEnum costType;

    [CNName("购买ItemID")]
    public ItemEnum buyItemEnum;

    [CNName("价格")]
    public int costNum;
}

public class DiamondScrollView : MonoBehaviour {

    public Button[] btnBuyTF;

    [System.Serializable]
    public class ShowCompentTF
    {
        public SpriteNumber buyNumTF;
        public Text getNumTF;

        public SpriteNumber costNumTX;
    }

    public ShowCompentTF[] showTF;

    /// <summary>
    /// Entry i pairs with showTF[i] and btnBuyTF[i]. Display slots past this array's length are
    /// left as they are in the scene.
    /// </summary>
    public DiamondBuyData[] diamondBuyDatas;

	void Awake () {
        for (int i = 0; i < btnBuyTF.Length; i++)
        {
            EventTriggerListener.Get(btnBuyTF[i].gameObject).onClick = OnButtonClick;
        }
	}

    void Start()
    {
        showDiamondBuyDatas();
    }

    public void showDiamondBuyDatas()
    {
        for (int i = 0; i < showTF.Length; i++)
        {
            if (i < diamondBuyDatas.Length)
            {
                // The shown price comes from the payment config's priceInRMB, not from costNum in
                // the data entry.
                LPayItem payConfig = PaymentConfig.GetPayConfigItem((int)diamondBuyDatas[i].buyItemEnum, 1, DealPayReason.IAP);
                if(showTF[i].buyNumTF)
                    showTF[i].buyNumTF.setNumber(diamondBuyDatas[i].buyNum);
                if (showTF[i].getNumTF)
                    showTF[i].getNumTF.gameObject.SetActive(false);
                if (showTF[i].costNumTX)
                    showTF[i].costNumTX.setNumber(payConfig.priceInRMB);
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

    public void BtnBuy(int index)
    {
        // The special-user branch applies in two cases: the channel is not forced to validate UI
        // and Payment reports a special user, or the simulate flag is set, whatever the channel.
        if ((!AldeniaManager.GetInstance.IsForceValidateUIChannel() && Payment.GetInstance.GetIsSpecialUser())
            || Data.self.isSimulateSpecialUser)
        {
            PanelGiftNoNormal.OpenPanel((int)diamondBuyDatas[index].buyItemEnum, RoleType.T_Tank, 0,()=> {
            });
        }
        else 
        {
            // The result callback is empty, so nothing in this view changes after the charge
            // completes.
            Payment.GetInstance.CallBuyItemCharge((int)diamondBuyDatas[index].buyItemEnum, (PayResult payResult, int num, int payType) =>
            {
                
            }, 1, (int)Use_Num.USE_NUM_ONE, LPayReason.Diamond_Shop_Buy); //购买钻石
        }
    }
}
