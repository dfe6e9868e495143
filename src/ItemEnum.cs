//计费点与道具，与 eItemType 同一编号
public enum ItemEnum
{
    Gold_6 = 50, Gold_18 = 51, GOLD = 51, Diamond_2 = 52, Diamond_12 = 53, //人民币金币包、钻石包
    Gold_VIP = 54, Diamond_VIP = 55, Role1_CJ = 56, Role2_WD = 57, QGLW = 58, LHQ = 59, YSQ = 60,
    Gold_D1 = 61, Gold_D2 = 62, //钻石买的金币包
    Role5_HJ = 63, //黄金坦克
    Debris_Plane = 70, //飞机碎片
}
