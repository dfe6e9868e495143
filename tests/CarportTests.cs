/*
 * Drives the tank and plane carport screens through Host.Run commands and checks the returned
 * scene text, object positions and saved data. Tanks and Planes are the shared entry paths. Each
 * starts a fresh game via TestGame.Menu, clicks start and waits out the transition, so every test
 * begins on the tank or plane screen. The asserts search the returned text for object paths, label
 * text in quotes, markers after < and positions after @.
 */
using UnityEngine;
using Xunit;

public class CarportTests
{
    // 主菜单 → 坦克界面
    static string Tanks()
    {
        TestGame.Menu();
        Host.Run("click Canvas/PanelMainMenu/BtnStart");
        return Host.Run("wait 1");
    }

    static string Planes()
    {
        Tanks();
        Host.Run("click Canvas/PanelSelectTank/BtnStart");
        return Host.Run("wait 1.2");
    }

    /// <summary>
    /// Uses activeInHierarchy, so an object counts as off when it or any of its parents is
    /// inactive.
    /// </summary>
    static bool On(string path) { return PlayerLoop.Find(path).activeInHierarchy; }

    static Vector3 Pos(string path) { return PlayerLoop.Find(path).transform.position; }

    [Fact]
    public void TankScreenBrowsesTheCarport()
    {
        // Tank 0 (坦克1) is owned and upgrades for 金币 300. BtnRight shifts the Tanks root to
        // negative x at once, and the spotlight stays absent until the 1.2 s switch ends on tank
        // 1, which unlocks for RMB 6.
        string s = Tanks();
        Assert.Contains("Canvas/PanelSelectTank/Sort \"坦克1\"", s);
        Assert.Contains("Carport/Tanks/Tank0/Tank0(Clone) <", s);
        Assert.Contains("Btns/BtnUpgrade \"金币 300\"", s);
        s = Host.Run("click Canvas/PanelSelectTank/BtnRight");
        Assert.True(Pos("Carport/Tanks").x < 0);
        Assert.DoesNotContain("Carport/SpotLight", s);
        s = Host.Run("wait 1.2");
        Assert.Contains("Sort \"坦克2\"", s);
        Assert.Contains("Tank1/Tank1(Clone) <Appear", s);
        Assert.Contains("Btns/BtnUnLock \"RMB 6\"", s);
        Assert.Contains("Carport/SpotLight", s);
        // Clicking the slide area plays Tank1's Special marker, and a 200-pixel swipe goes back to
        // 坦克1.
        Assert.Contains("Tank1(Clone) <Special", Host.Run("click Canvas/PanelSelectTank/Slide"));
        Host.Run("swipe Canvas/PanelSelectTank/Slide 200");
        Assert.Contains("Sort \"坦克1\"", Host.Run("wait 1.2"));
        // Left from tank 0 wraps to the last tank, index 5. At 0.4 s the root is still above y 10
        // and Tank6ComeIn is on, and by 1.2 s the root is back at the origin.
        Host.Run("click Canvas/PanelSelectTank/BtnLeft");
        Host.Run("wait 0.4");
        Assert.True(Pos("Carport/Tanks").y > 10);//黄金坦克从上面落下
        Assert.True(On("Carport/Tanks/Tank6ComeIn"));
        Assert.Contains("Tank5(Clone) <Appear", Host.Run("wait 0.8"));
        Assert.Equal(Vector3.zero, Pos("Carport/Tanks"));
        // Back returns to the main menu and hides the whole carport.
        Host.Run("click Canvas/PanelSelectTank/BtnBack");
        Assert.True(On("Canvas/PanelMainMenu"));
        Assert.False(On("Carport"));
    }

    [Fact]
    public void PlaneScreenComesAfterAnOwnedTankAndGoesToTheChapters()
    {
        Tanks();
        // Ten plane fragments are granted first, so plane 2's 碎片 10 unlock can be paid. The label
        // reads 10/10, and clicking it makes plane 2 owned.
        LItemManager.Instance.AddItem((int)ItemEnum.Debris_Plane, 10);
        Host.Run("click Canvas/PanelSelectTank/BtnStart");
        Host.Run("wait 0.2");
        // This is checked at 0.2 s, mid-move; one second later the camera has reached (-10, 2,
        // -20).
        Assert.NotEqual(new Vector3(-10, 2, -20), Pos("Carport/Camera"));//相机在移动
        string s = Host.Run("wait 1");
        Assert.Contains("Carport/Camera @(-10.00, 2.00, -20.00)", s);
        Assert.Contains("Canvas/PanelSelectPlane/Sort \"飞机1\"", s);
        Assert.Contains("Carport/Planes/Plane0/Plane0(Clone)", s);
        Host.Run("click Canvas/PanelSelectPlane/BtnRight");
        Host.Run("wait 0.8");
        Host.Run("click Canvas/PanelSelectPlane/BtnRight");
        s = Host.Run("wait 0.8");
        Assert.Contains("Btns/BtnUnLock \"碎片 10\"", s);
        Assert.Contains("Debris/Cost \"(10/10        )\"", s);
        s = Host.Run("click Canvas/PanelSelectPlane/Btns/BtnUnLock");
        Assert.True(GameDataSave.BeHas(RoleType.T_Plane, 2));
        Assert.Contains("Btns/BtnUpgrade", s);
        // Start on the newly owned plane opens the chapter screen, hides the carport and saves
        // plane 2 as the current plane.
        Host.Run("click Canvas/PanelSelectPlane/BtnStart");
        Assert.True(On("Canvas/PanelSelectChapter"));
        Assert.False(On("Carport"));
        Assert.Equal(2, GameDataSave.GetCurRole(RoleType.T_Plane));
    }

    [Fact]
    public void TankUpgradeScreenLevelsUpForGold()
    {
        Tanks();
        // The upgrade panel shows level 1/10 at once, but its Btns group appears only after the
        // 0.6 s camera move to (0, 1.5, -5).
        string s = Host.Run("click Canvas/PanelSelectTank/Btns/BtnUpgrade");
        Assert.Contains("Canvas/PanelTankUpdate/Property \"等级 1/10\"", s);
        Assert.DoesNotContain("PanelTankUpdate/Btns", s);
        s = Host.Run("wait 0.6");
        Assert.Contains("Carport/Camera @(0.00, 1.50, -5.00)", s);
        Assert.Contains("PanelTankUpdate/BtnBack", s);
        // One level-up costs 300 of the starting 5000 gold, leaving 4700, and the next cost shown
        // is 600.
        s = Host.Run("click Canvas/PanelTankUpdate/Btns/BtnUpLv");
        Assert.Contains("Property \"等级 2/10\"", s);
        Assert.Contains("BtnUpLv \"金币 600\"", s);
        Assert.Equal(4700, LItemManager.Instance.GetItem(ItemID.GOLD).Count);
        Host.Run("click Canvas/PanelTankUpdate/BtnBack");
        // Back moves the camera to (0, 2, -10) and reopens the tank screen.
        Assert.Contains("Carport/Camera @(0.00, 2.00, -10.00)", Host.Run("wait 0.6"));
        Assert.True(On("Canvas/PanelSelectTank"));
    }

    [Fact]
    public void BrowsingWrapsAtBothEnds()
    {
        Tanks();
        // Left from tank 0 wraps to 5 and Right from 5 back to 0, with the index changing at the
        // click. Planes wrap the same way between 0 and 4.
        Host.Run("click Canvas/PanelSelectTank/BtnLeft");
        Assert.Equal(5, Data.self.curPlayerI);
        Host.Run("wait 1.2");
        Host.Run("click Canvas/PanelSelectTank/BtnRight");
        Assert.Equal(0, Data.self.curPlayerI);
        Host.Run("wait 1.2");
        Host.Run("click Canvas/PanelSelectTank/BtnStart");
        Host.Run("wait 1.2");
        Host.Run("click Canvas/PanelSelectPlane/BtnLeft");
        Assert.Equal(4, Data.self.curFollowCI);
        Host.Run("wait 0.8");
        Host.Run("click Canvas/PanelSelectPlane/BtnRight");
        Assert.Equal(0, Data.self.curFollowCI);
    }

    [Fact]
    public void StartOnARoleNotOwnedGoesToItsBuyPathAndNotOn()
    {
        Tanks();
        // Tank 1 is unowned and costs RMB, so Start opens PanelBuyRoleTips and stays on the tank
        // screen.
        Host.Run("click Canvas/PanelSelectTank/BtnRight");
        Host.Run("wait 1.2");
        Host.Run("click Canvas/PanelSelectTank/BtnStart");//人民币坦克
        Assert.True(On("Canvas/PanelBuyRoleTips"));
        Assert.False(On("Canvas/PanelSelectPlane"));
        Host.Run("click Canvas/PanelBuyRoleTips/BtnBack");
        Host.Run("click Canvas/PanelSelectTank/BtnRight");
        Host.Run("wait 1.2");
        // Tank 2 is unowned and costs more diamonds than the new account holds. With isSpecialUser
        // set, Start opens the gift popup instead. The finally block resets the flag because
        // Payment is one shared instance.
        Payment.GetInstance.isSpecialUser = true;
        try
        {
            Host.Run("click Canvas/PanelSelectTank/BtnStart");//钻石不够：特殊用户弹礼包
            Assert.True(On("Canvas/PanelGiftNoNormal"));
        }
        finally { Payment.GetInstance.isSpecialUser = false; }
        Assert.False(On("Canvas/PanelSelectPlane"));

        // Planes restarts from the menu, and the unowned plane 1 likewise opens the buy tips
        // instead of the chapter screen.
        Planes();
        Host.Run("click Canvas/PanelSelectPlane/BtnRight");
        Host.Run("wait 0.8");
        Host.Run("click Canvas/PanelSelectPlane/BtnStart");
        Assert.True(On("Canvas/PanelBuyRoleTips"));
        Assert.False(On("Canvas/PanelSelectChapter"));
    }

    [Fact]
    public void ALevelUpGoldDoesNotCoverChangesNothing()
    {
        Planes();
        // This leaves 100 of the 5000 gold, below the 300 level-up cost. The level-ups on both the
        // plane and the tank upgrade panels are refused, levels stay 1 and gold stays 100.
        LItemManager.Instance.UseItem(ItemID.GOLD, 4900, null);
        Host.Run("click Canvas/PanelSelectPlane/Btns/BtnUpgrade");
        Host.Run("wait 0.6");
        string s = Host.Run("click Canvas/PanelPlaneUpdate/Btns/BtnUpLv");
        Assert.Contains("Property \"等级 1/10\"", s);
        Host.Run("click Canvas/PanelPlaneUpdate/BtnBack");
        Host.Run("click Canvas/PanelSelectPlane/BtnBack");
        Host.Run("wait 1.5");
        Host.Run("click Canvas/PanelSelectTank/Btns/BtnUpgrade");
        Host.Run("wait 0.6");
        s = Host.Run("click Canvas/PanelTankUpdate/Btns/BtnUpLv");
        Assert.Contains("Property \"等级 1/10\"", s);
        Assert.Equal(1, GameDataSave.GetLevel(RoleType.T_Tank, 0));
        Assert.Equal(1, GameDataSave.GetLevel(RoleType.T_Plane, 0));
        Assert.Equal(100, LItemManager.Instance.GetItem(ItemID.GOLD).Count);
    }
}
