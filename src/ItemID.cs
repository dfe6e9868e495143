/// <summary>
/// Item ids: diamonds 1, gold 2, tanks 100 plus index, planes 200 plus index.
/// </summary>
public static class ItemID
{
    public const int GOLD = 2; //钻石是 1

    public static int GetPayTypeItemId(PayTypeEnum type)
    {
        return type == PayTypeEnum.Diamond ? 1 : GOLD;
    }

    public static int GetRoleItemID(RoleType roleType, int roleI)
    {
        return (roleType == RoleType.T_Tank ? 100 : 200) + roleI;
    }
}
