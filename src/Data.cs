/*
 * Runtime player state and role purchases, reached through the static self set in Awake. Awake
 * reads the current tank and plane from the save, and SetSaveData writes them back. The three buy
 * methods share pay. Only when pay succeeds do they update the save through GameDataSave and then
 * call ok; on failure they call fail and leave the save unchanged. Role scans count tanks as six
 * and planes as five.
 */
using System.Collections;
using UnityEngine;

public class Data : MonoBehaviour
{
    public const int MaxPlayer = 6; //坦克数，5 号是黄金坦克
    public const int MaxFollowC = 5; //飞机数

    public static Data self;

    [System.Serializable]
    public class SavePlayer
    {
        public float Hp = 100;
        public float MaxHp = 100;
    }

    //角色模型
    public Transform[] UiRole_Tank;
    public Transform[] UiRole_Plane;

    public bool isSimulateSpecialUser;

    [System.NonSerialized] public int curPlayerI, curFollowCI, selectChapterI;
    [System.NonSerialized] public bool beChangeRole1, beChangeRole2;
    [System.NonSerialized] public float passGameUseTime;

    /// <summary>
    /// The field initializers give every tank and plane 100 of 100 HP when Data is created.
    /// </summary>
    public SavePlayer[] _savePlayer = fullHp(MaxPlayer);
    public SavePlayer[] _saveFollowC = fullHp(MaxFollowC);

    static SavePlayer[] fullHp(int num)
    {
        SavePlayer[] saves = new SavePlayer[num];
        for (int i = 0; i < num; i++) saves[i] = new SavePlayer();
        return saves;
    }

    void Awake()
    {
        self = this;
        curPlayerI = GameDataSave.GetCurRole(RoleType.T_Tank);
        curFollowCI = GameDataSave.GetCurRole(RoleType.T_Plane);
    }

    public void SetSaveData()
    {
        GameDataSave.SetCurRole(RoleType.T_Tank, curPlayerI);
        GameDataSave.SetCurRole(RoleType.T_Plane, curFollowCI);
    }

    public IEnumerator GameDelayTime(float time)
    {
        // Yields a single WaitForSeconds, so a coroutine yielding this resumes after time seconds.
        yield return new WaitForSeconds(time);
    }

    static int roleNum(RoleType roleType) { return roleType == RoleType.T_Tank ? MaxPlayer : MaxFollowC; }

    //已有角色中最强的：等级最高，同级取靠后的
    public int GetBestRole(RoleType roleType)
    {
        // best starts at 0 because role 0 always counts as owned. With >=, a later role at equal
        // level wins: owned roles 0, 1, 2 at levels 1, 3, 3 give 2.
        int best = 0;
        for (int i = 1; i < roleNum(roleType); i++)
        {
            if (GameDataSave.BeHas(roleType, i) && GameDataSave.GetLevel(roleType, i) >= GameDataSave.GetLevel(roleType, best))
                best = i;
        }
        return best;
    }

    //当前角色没有时，退回前面最近的已有角色
    public int GetRoleILock(RoleType roleType)
    {
        int roleI = roleType == RoleType.T_Tank ? curPlayerI : curFollowCI;
        while (!GameDataSave.BeHas(roleType, roleI)) roleI--;
        return roleI;
    }

    //付钱：人民币走计费，钻石金币走道具
    void pay(RoleCost.Cost cost, RoleType roleType, int roleI, System.Action success, System.Action fail)
    {
        int itemId = ItemID.GetRoleItemID(roleType, roleI);
        // RMB costs are charged by buyItemId, and success or fail runs from the payment callback
        // by its result code. Other costs spend costNum of diamonds (item 1) or gold (item 2)
        // through UseItem, and a false result, such as too little gold, calls fail. The role's
        // item id goes along with the charge and the item log.
        if (cost.costType == PayTypeEnum.RMB)
        {
            Payment.GetInstance.CallBuyItemCharge(cost.buyItemId, (PayResult payResult, int num, int payType) =>
            {
                if (payResult.code == PayResultCode.SUCCEED) success();
                else fail();
            }, itemId, 1, LPayReason.ROLE_BUY);
        }
        else if (LItemManager.Instance.UseItem(ItemID.GetPayTypeItemId(cost.costType), cost.costNum, LogData.Get(LPayReason.ROLE_BUY, itemId, 1)))
        {
            success();
        }
        else
        {
            fail();
        }
    }

    public void unLockGameRoleBuy(RoleType roleType, int roleI, System.Action ok, System.Action fail)
    {
        // roleI indexes the tank or plane cost table directly.
        RoleCost cost = (roleType == RoleType.T_Tank ? RoleCostData.self.buyTankCost : RoleCostData.self.buyPlaneCost)[roleI];
        pay(cost.buyRoleCost, roleType, roleI, () =>
        {
            GameDataSave.BuyRole(roleType, roleI);
            ok();
        }, fail);
    }

    public void upLVGameRoleBuy(RoleType roleType, int roleI, bool beShowTips, System.Action ok, System.Action fail)
    {
        int lv = GameDataSave.GetLevel(roleType, roleI);
        // lv indexes upLVCost, so going from level 1 to 2 costs upLVCost[1]. A role at or above
        // MaxLevel fails at once without any charge.
        if (lv >= RoleCostData.self.MaxLevel) //已满级
        {
            fail();
            return;
        }
        pay(RoleCostData.self.upLVCost[lv], roleType, roleI, () =>
        {
            GameDataSave.SetLevel(roleType, roleI, lv + 1);
            ok();
        }, fail);
    }

    public void maxLVGameRoleBuy(RoleType roleType, int roleI, System.Action ok, System.Action fail)
    {
        // maxLevelCost is a flat price whatever the current level, and success sets the level
        // straight to MaxLevel.
        pay(RoleCostData.self.maxLevelCost, roleType, roleI, () =>
        {
            GameDataSave.SetLevel(roleType, roleI, RoleCostData.self.MaxLevel);
            ok();
        }, fail);
    }
}
