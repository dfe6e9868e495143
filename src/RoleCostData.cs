/*
 * Cost tables reached through self, set in Awake: per-level upgrade costs, the max-level price,
 * and per-index purchase rules for tanks and planes, built with the helpers C and R. Values saved
 * in the Inspector replace these initializers.
 */
using UnityEngine;

public class RoleCostData : MonoBehaviour
{
    public static RoleCostData self;

    public int MaxLevel = 10; //等级从 1 起

    //升级花费，按当前等级取
    public RoleCost.Cost[] upLVCost = {
        C(PayTypeEnum.Gold, 200), C(PayTypeEnum.Gold, 300), C(PayTypeEnum.Gold, 600), C(PayTypeEnum.Gold, 1000),
        C(PayTypeEnum.Gold, 1500), C(PayTypeEnum.Gold, 2500), C(PayTypeEnum.Gold, 4000), C(PayTypeEnum.Gold, 6000),
        C(PayTypeEnum.Gold, 9000), C(PayTypeEnum.Gold, 12000) };

    //一键满级：十元
    public RoleCost.Cost maxLevelCost = C(PayTypeEnum.RMB, 10, (int)eItemType.Max1);

    //0 号角色一开始就有
    public RoleCost[] buyTankCost = {
        R(C(PayTypeEnum.Gold, 0)),
        R(C(PayTypeEnum.RMB, 6, (int)ItemEnum.Role1_CJ)),
        R(C(PayTypeEnum.Diamond, 120)),
        R(C(PayTypeEnum.Gold, 3000)),
        R(C(PayTypeEnum.Diamond, 50)),
        R(C(PayTypeEnum.RMB, 20, (int)ItemEnum.Role5_HJ)) }; //黄金坦克

    /// <summary>
    /// In these defaults plane 2 is the only role with a fragment unlock, 10 Debris_Plane, besides
    /// its 100-diamond price.
    /// </summary>
    public RoleCost[] buyPlaneCost = {
        R(C(PayTypeEnum.Gold, 0)),
        R(C(PayTypeEnum.RMB, 8, (int)ItemEnum.Role2_WD)),
        new RoleCost { buyRoleCost = C(PayTypeEnum.Diamond, 100), beUseDebris = true, debrisType = ItemEnum.Debris_Plane, costDedirsNum = 10 },
        R(C(PayTypeEnum.Gold, 2000)),
        R(C(PayTypeEnum.Diamond, 40)) };

    /// <summary>
    /// Non-RMB costs leave buyItemId at 0; RMB costs pass a pay id that PaymentConfig also prices,
    /// with matching amounts such as Role1_CJ at 6.
    /// </summary>
    static RoleCost.Cost C(PayTypeEnum type, int num, int buyItemId = 0)
    {
        return new RoleCost.Cost { costType = type, costNum = num, buyItemId = buyItemId };
    }

    static RoleCost R(RoleCost.Cost cost) { return new RoleCost { buyRoleCost = cost }; }

    void Awake()
    {
        self = this;
    }
}
