/*
 * Lists gift packs in a fixed order and lays them out in slots. Packs that can still be bought
 * fill slots from the front, and packs already bought fill slots from the back. Awake caches a
 * pay-config entry per id and the starting local positions of two special-price markers. OnEnable
 * and every successful purchase rerun ShowDetials, which rebuilds the layout and records each
 * slot's id and bought flag in curSdkId. A click maps to a slot index, and BtnBuy reads that
 * slot's entry to choose between opening a gift panel and starting a charge.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftScrollView : MonoBehaviour {

    /// <summary>
    /// These are positions inside each curSdkId entry: Item_Index holds the item id and Buy_Index
    /// holds the bought flag. Already_Buy is the flag value that makes BtnBuy ignore the click.
    /// </summary>
    private const int Item_Index = 0;
    private const int Buy_Index = 1;
    private const int Already_Buy = 1;

    /// <summary>
    /// Order matters: payItems and itemImgSprs are indexed in parallel with this array, so
    /// itemImgSprs[i] must be the picture for buyItemIds[i].
    /// </summary>
    private int[] buyItemIds = new int[]{ 
        (int)ItemEnum.Role1_CJ, (int)ItemEnum.Role2_WD, (int)ItemEnum.Gold_VIP, (int)ItemEnum.Diamond_VIP,
        (int)ItemEnum.QGLW,(int)ItemEnum.LHQ,(int)ItemEnum.YSQ
    };

    public Texture[] itemImgSprs;

    public RawImage[] itemImgs;

    public Button[] btnBuyTF;

    public Transform[] alreadyBuyTF;

    public SpriteNumber[] priceNum;

    public Transform specialpriceTF;

    private LPayItem[] payItems;
    private Vector3 initPos;

    public GameObject[] columns;

    /// <summary>
    /// Holds one {id, boughtFlag} pair per slot, written by ShowDetials and read by BtnBuy through
    /// the clicked button's index.
    /// </summary>
    private int[][] curSdkId = new int[9][];

    Vector3 initPosLhq;
    public Transform specialLhqPriceTF;

    void Awake()
    {
        for (int i = 0; i < btnBuyTF.Length; i++)
        {
            EventTriggerListener.Get(btnBuyTF[i].gameObject).onClick = OnButtonClick;
        }

        // Captured before either marker is reparented, so the same local offset can be reapplied
        // under whichever button shows that pack later.
        initPos = new Vector3(specialpriceTF.localPosition.x,
            specialpriceTF.localPosition.y,specialpriceTF.localPosition.z);


        initPosLhq = new Vector3(specialLhqPriceTF.localPosition.x,
               specialLhqPriceTF.localPosition.y, specialLhqPriceTF.localPosition.z);


        // Prices are read once here, and every later ShowDetials call reuses these cached entries.
        payItems = new LPayItem[buyItemIds.Length];
        for (int i = 0; i < buyItemIds.Length; i++)
        {
            payItems[i] = PaymentConfig.GetPayConfigItem(buyItemIds[i], 1, DealPayReason.IAP);
        }
    }

    void OnEnable()
    {
        ShowDetials();
    }

    void ShowDetials()
    {
        ShowColumns();

        // Ends up as the slot that holds the LHQ pack; the column at this slot is the one hidden
        // after the loop.
        int index = 0;
        int showIndex = 0;
        // Packs that can be bought are placed at showIndex, counting up from 0; bought ones go at
        // lastIndex, counting down from the end. Example with Gold_VIP bought and the others open:
        // Role1_CJ goes to 0, Role2_WD to 1, Gold_VIP to 6, Diamond_VIP to 2, QGLW to 3, LHQ to 4
        // and YSQ to 5.
        int lastIndex = buyItemIds.Length - 1;


        for (int i = 0; i < buyItemIds.Length; i++)
        {
            int id = buyItemIds[i];

            bool canShow = false;
            // Each id decides visibility from its own panel's purchase record. YSQ has no check
            // and is always treated as buyable.
            if (id == (int)ItemEnum.Role1_CJ)
            {
                if (!PanelGiftRole1CJ.CheckBuy())
                    canShow = true;
                else
                    canShow = false;
            }
            else if (id == (int)ItemEnum.Role2_WD)
            {
                if (!PanelGiftRole2WD.CheckBuy())
                    canShow = true;
                else
                    canShow = false;
            }
            else if (id == (int)ItemEnum.Gold_VIP)
            {
                if (!PanelVip.beBuyVip1)
                    canShow = true;
                else
                    canShow = false;
            }
            else if (id == (int)ItemEnum.Diamond_VIP)
            {
                if (!PanelVip.beBuyVip2)
                    canShow = true;
                else
                    canShow = false;
            }
            else if (id == (int)ItemEnum.QGLW)
            {
                if (!PanelGiftQGLW.beBuyGiftQGLW)
                    canShow = true;
                else
                    canShow = false;
            }
            else if (id == (int)ItemEnum.YSQ)
            {
                canShow = true;
            }
            else if (id == (int)ItemEnum.LHQ)
            {
                if (!PanelGiftLHQ.beBuyGiftLHQ)
                    canShow = true;
                else
                    canShow = false;
            }


            if (canShow)
            {
                int[] array = new int[2];

                itemImgs[showIndex].texture = itemImgSprs[i];
                if (id == (int)ItemEnum.LHQ)
                    index = showIndex;

                array[0] = id;
                array[1] = 0;
                btnBuyTF[showIndex].gameObject.SetActive(true);
                alreadyBuyTF[showIndex].gameObject.SetActive(false);
                curSdkId[showIndex] = array;
                float priceNumber = payItems[i].priceInRMB;
                // A price below 1, such as 0.5, would truncate to 0 in the integer SpriteNumber.
                // So the dedicated marker is moved under this slot's button instead, and the
                // number is hidden. Otherwise the price is cut to an int and shown.
                if (id == (int)ItemEnum.QGLW)
                {
                    if (priceNumber < 1)
                    {
                        specialpriceTF.gameObject.SetActive(true);

                        // Reparenting changes what localPosition means, so the cached offset is
                        // applied again after the move.
                        specialpriceTF.SetParent(btnBuyTF[showIndex].transform);
                        specialpriceTF.localPosition = new Vector3(initPos.x, initPos.y, initPos.z);
                        priceNum[showIndex].gameObject.SetActive(false);
                    }
                    else
                    {
                        specialpriceTF.gameObject.SetActive(false);
                        priceNum[showIndex].setNumber((int)priceNumber);
                        priceNum[showIndex].gameObject.SetActive(true);
                    }
                }
                else if (id == (int)ItemEnum.LHQ)
                {
                    if (priceNumber < 1)
                    {
                        specialLhqPriceTF.gameObject.SetActive(true);

                        specialLhqPriceTF.SetParent(btnBuyTF[showIndex].transform);
                        specialLhqPriceTF.localPosition = new Vector3(initPosLhq.x, initPosLhq.y, initPosLhq.z);
                        priceNum[showIndex].gameObject.SetActive(false);
                    }
                    else
                    {
                        specialLhqPriceTF.gameObject.SetActive(false);
                        priceNum[showIndex].setNumber((int)priceNumber);
                        priceNum[showIndex].gameObject.SetActive(true);
                    }
                }
                else
                {
                    priceNum[showIndex].setNumber((int)priceNumber);
                    priceNum[showIndex].gameObject.SetActive(true);
                }

                showIndex++;
            }
            else
            {
                int[] array = new int[2];
                itemImgs[lastIndex].texture = itemImgSprs[i];
                if (id == (int)ItemEnum.LHQ)
                    index = lastIndex;
                array[0] = id;
                array[1] = 1;
                btnBuyTF[lastIndex].gameObject.SetActive(false);
                alreadyBuyTF[lastIndex].gameObject.SetActive(true);
                curSdkId[showIndex] = array;
                lastIndex--;
            }

            // This runs on every iteration. Once a pack is bought, its special-price marker is
            // hidden even if an earlier refresh parented it under a button that is now reused.
            if (PanelGiftQGLW.beBuyGiftQGLW)
            {
                specialpriceTF.gameObject.SetActive(false);
            }

            if (PanelGiftLHQ.beBuyGiftLHQ)
            {
                specialLhqPriceTF.gameObject.SetActive(false);
            }
        }

        // ShowColumns at the top reactivates every column, so a column hidden by an earlier
        // refresh comes back before this check decides again.
        if (!AldeniaManager.GetInstance.isCanShow001)
            columns[index].SetActive(false);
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
        // A slot marked bought ignores clicks.
        if (curSdkId[index][Buy_Index] == Already_Buy)
            return;


        int itemId = curSdkId[index][Item_Index];

        if ((!AldeniaManager.GetInstance.IsForceValidateUIChannel() && Payment.GetInstance.GetIsSpecialUser())
            || Data.self.isSimulateSpecialUser)
        {
            ShowGift(itemId);
        }
        else
        {
            // On success the item is granted, and the layout is rebuilt so the bought pack moves
            // toward the back.
            Payment.GetInstance.CallBuyItemCharge(itemId, (PayResult payResult, int num, int payType) =>
            {
                if(payResult.code==PayResultCode.SUCCEED)
                {
                    PaymentConfig.GetItemGift(itemId, 1);

                    ShowDetials();
                }
            }, itemId, (int)Use_Num.USE_NUM_ONE, LPayReason.Diamond_Shop_Buy);
        }
    }

    void ShowColumns()
    {
        for (int i = 0; i < columns.Length; i++)
        {
            columns[i].SetActive(true);
        }
    }

    /// <summary>
    /// Each pack opens its own panel and passes a callback that reruns ShowDetials. An id not
    /// listed here does nothing.
    /// </summary>
    void ShowGift(int itemId)
    {
        switch (itemId)
        {
            case (int)ItemEnum.Role1_CJ:

                PanelGiftRole1CJ.OpenPanel(false, () => { ShowDetials(); });

                break;
            case (int)ItemEnum.Role2_WD:

                PanelGiftRole2WD.OpenPanel(false, () => { ShowDetials(); });

                break;
            case (int)ItemEnum.Gold_VIP:
                PanelVip_Gold.OpenPanel(false, () => { ShowDetials(); });
                break;
            case (int)ItemEnum.Diamond_VIP:
                PanelVip_Diamond.OpenPanel(false, () => { ShowDetials(); });
                break;
            case (int)ItemEnum.QGLW:
                PanelGiftQGLW.OpenPanel(() => { ShowDetials(); });
                break;
            case (int)ItemEnum.YSQ:
                PanelGiftYSQ.OpenPanel(() => { ShowDetials(); });
                break;
            case (int)ItemEnum.LHQ:
                PanelGiftLHQ.OpenPanel(() => { ShowDetials(); });
                break;
        }
    }
}
