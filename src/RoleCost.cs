/// <summary>
/// Purchase rule for one role: a currency cost with optional RMB pay id, plus an optional fragment
/// unlock.
/// </summary>
[System.Serializable]
public class RoleCost
{
    [System.Serializable]
    public class Cost
    {
        public PayTypeEnum costType;
        public int costNum;
        public int buyItemId; //人民币购买的计费点
    }

    public Cost buyRoleCost;

    //碎片解锁
    public bool beUseDebris;
    public ItemEnum debrisType;
    public int costDedirsNum;
}
