/*
 * Fills the price labels of a VIP offer from payment config. Awake loads the config items for both
 * tiers. Each OnEnable writes the chosen tier's RMB price into up to two number sprites and two
 * texts, skipping any that are unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class VipGold : MonoBehaviour
{
    public SpriteNumber costNum_YG;
    public Text uiPriceTX_YG;

    public SpriteNumber costNum_KS;
    public Text uiPriceTX_KS;

    /// <summary>
    /// True picks the truevip1 price and gold text; false picks truevip2 and the diamond text.
    /// </summary>
    public bool beVIP1;
    public bool beVIP3;


    LPayItem payItemVip1;
    LPayItem payItemVip2;


    void Awake()
    {
        // Read in Awake, which runs before the first OnEnable, so the items are ready when prices
        // are written.
        payItemVip1 = PaymentConfig.GetPayConfigItem((int)eItemType.truevip1, 1, DealPayReason.buy, true);
        payItemVip2 = PaymentConfig.GetPayConfigItem((int)eItemType.truevip2, 1, DealPayReason.buy, true);
    }

    void OnEnable()
    {
        if (beVIP1)
        {
            if (costNum_YG)
            {
                costNum_YG.setNumber(payItemVip1.priceInRMB);
            }
            if (uiPriceTX_YG)
            {
                uiPriceTX_YG.text = "黄金VIP，仅需" + payItemVip1.priceInRMB + "元";
            }

            if (costNum_KS)
            {
                costNum_KS.setNumber(payItemVip1.priceInRMB);
            }
            if (uiPriceTX_KS)
            {
                uiPriceTX_KS.text = "黄金VIP，仅需" + payItemVip1.priceInRMB + "元";
            }
        }
        else
        {
            if (costNum_YG)
            {
                costNum_YG.setNumber(payItemVip2.priceInRMB);
            }
            if (uiPriceTX_YG)
            {
                uiPriceTX_YG.text = "钻石VIP，仅需" + payItemVip2.priceInRMB + "元";
            }

            if (costNum_KS)
            {
                costNum_KS.setNumber(payItemVip2.priceInRMB);
            }
            if (uiPriceTX_KS)
            {
                uiPriceTX_KS.text = "钻石VIP，仅需" + payItemVip2.priceInRMB + "元";
            }
        }
    }
}
