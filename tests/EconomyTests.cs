/*
 * Calls Data.self's buy methods directly and checks callbacks, balances and saved roles. Ok and
 * Fail append to the static string r, so the expected r spells out the order of results, for
 * example okokok for three successes. Each test clears r after TestGame.Menu, and Count reads item
 * balances, with item 1 holding diamonds.
 */
using UnityEngine;
using Xunit;

// 买角色、升级、满级的规则；最强角色；返回键
public class EconomyTests
{
    static int Count(int itemId) { return LItemManager.Instance.GetItem(itemId).Count; }

    static string r;
    static void Ok() { r += "ok"; }
    static void Fail() { r += "fail"; }

    [Fact]
    public void DiamondsAndGoldPayForRolesAndLevels()
    {
        TestGame.Menu();
        r = "";
        Data.self.unLockGameRoleBuy(RoleType.T_Tank, 4, Ok, Fail); // 50 钻石
        Assert.Equal("ok", r);
        // 50 diamonds from the starting 60 leaves 10.
        Assert.Equal(10, Count(1));
        Assert.True(GameDataSave.BeHas(RoleType.T_Tank, 4));
        Data.self.unLockGameRoleBuy(RoleType.T_Plane, 3, Ok, Fail); // 2000 金币
        Data.self.upLVGameRoleBuy(RoleType.T_Plane, 3, false, Ok, Fail); // 1 级升 2 级 300 金币
        // Three successes: tank 4 for diamonds, plane 3 for 2000 gold, and its level 1 to 2 for
        // 300 gold.
        Assert.Equal("okokok", r);
        Assert.True(GameDataSave.BeHas(RoleType.T_Plane, 3));
        Assert.Equal(2, GameDataSave.GetLevel(RoleType.T_Plane, 3));
        Assert.Equal(5000 - 2000 - 300, Count(ItemID.GOLD));
    }

    [Fact]
    public void ShortPaysNothingAndFails()
    {
        TestGame.Menu();
        r = "";
        Data.self.unLockGameRoleBuy(RoleType.T_Tank, 2, Ok, Fail); // 120 钻石，只有 60
        Assert.Equal("fail", r);
        Assert.Equal(60, Count(1));
        Assert.False(GameDataSave.BeHas(RoleType.T_Tank, 2));
        GameDataSave.SetLevel(RoleType.T_Tank, 0, RoleCostData.self.MaxLevel);
        Data.self.upLVGameRoleBuy(RoleType.T_Tank, 0, false, Ok, Fail); // 满级不能再升
        // Both fail without spending anything: 60 diamonds remain, tank 2 stays unowned, and the
        // max-level tank neither spends gold nor gains a level.
        Assert.Equal("failfail", r);
        Assert.Equal(5000, Count(ItemID.GOLD));
        Assert.Equal(RoleCostData.self.MaxLevel, GameDataSave.GetLevel(RoleType.T_Tank, 0));
    }

    [Fact]
    public void RmbGoesThroughBilling()
    {
        TestGame.Menu();
        r = "";
        Data.self.unLockGameRoleBuy(RoleType.T_Tank, 1, Ok, Fail);
        Data.self.maxLVGameRoleBuy(RoleType.T_Plane, 0, Ok, Fail);
        // RMB buys go through Payment, which answers FAIL by default, so both fail and nothing
        // changes.
        Assert.Equal("failfail", r);
        Assert.False(GameDataSave.BeHas(RoleType.T_Tank, 1));
        Assert.Equal(1, GameDataSave.GetLevel(RoleType.T_Plane, 0));
        // With SUCCEED both succeed, and no diamonds or gold are spent. The finally block restores
        // FAIL on the shared Payment instance.
        Payment.GetInstance.answer = PayResultCode.SUCCEED;
        try
        {
            Data.self.unLockGameRoleBuy(RoleType.T_Tank, 1, Ok, Fail);
            Data.self.maxLVGameRoleBuy(RoleType.T_Plane, 0, Ok, Fail);
        }
        finally { Payment.GetInstance.answer = PayResultCode.FAIL; }
        Assert.Equal("failfailokok", r);
        Assert.True(GameDataSave.BeHas(RoleType.T_Tank, 1));
        Assert.Equal(RoleCostData.self.MaxLevel, GameDataSave.GetLevel(RoleType.T_Plane, 0));
        Assert.Equal(60, Count(1));
        Assert.Equal(5000, Count(ItemID.GOLD));
    }

    [Fact]
    public void BestAndFallbackRolesAreOwned()
    {
        TestGame.Menu();
        // On a new account only tank 0 is owned. After tanks 3 and 4 are bought at equal level, 4
        // wins, and raising tank 3 to level 5 makes it best.
        Assert.Equal(0, Data.self.GetBestRole(RoleType.T_Tank));
        GameDataSave.BuyRole(RoleType.T_Tank, 3);
        GameDataSave.BuyRole(RoleType.T_Tank, 4);
        Assert.Equal(4, Data.self.GetBestRole(RoleType.T_Tank)); // 同级取靠后的
        GameDataSave.SetLevel(RoleType.T_Tank, 3, 5);
        Assert.Equal(3, Data.self.GetBestRole(RoleType.T_Tank));
        // With unowned tank 5 selected, GetRoleILock answers 4, not the best tank 3. With plane 4
        // selected, it answers plane 0.
        Data.self.curPlayerI = 5;
        Assert.Equal(4, Data.self.GetRoleILock(RoleType.T_Tank));
        Data.self.curFollowCI = 4;
        Assert.Equal(0, Data.self.GetRoleILock(RoleType.T_Plane));
        // Saving and reloading the scene keeps the selected indices 5 and 4, even though those
        // roles are not owned.
        Data.self.SetSaveData();
        SceneManager.LoadScene("UIScene"); // 重新载入读回所选角色
        Assert.Equal(5, Data.self.curPlayerI);
        Assert.Equal(4, Data.self.curFollowCI);
    }

    [Fact]
    public void BackKeyRunsTheTopPanelAction()
    {
        TestGame.Menu();
        r = "";
        // Back runs only the last action added, so r is b rather than ab or ba.
        UiMgr.self.PanelAction.Add(() => r += "a");
        UiMgr.self.PanelAction.Add(() => r += "b");
        Host.Run("back");
        Assert.Equal("b", r);
    }
}
