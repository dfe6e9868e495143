/*
 * Builds the main menu, chapter select, treasure panel and the buy, try-use and repair tip panels
 * under the canvas, and wires each button's onClick to the matching panel method. Chapter select
 * also gets a tank row and a plane row whose slots come from RoleSlots, which the carport stands
 * reuse.
 */
using UnityEngine;
using UnityEngine.UI;

// 主菜单、关卡界面、寻宝，以及角色购买/试用/修复提示
static partial class UIScene
{
    static partial void BuildMenus(Transform managers, Transform canvas)
    {
        // Each panel is created inactive and named by its class's panelName. That is the name
        // PanelBuyRoleTips.OpenPanel passes to UiMgr.GetPanel to find its panel.
        var menu = Build.Add<PanelMainMenu>(canvas, PanelMainMenu.panelName, false);
        Build.Btn(menu.transform, "BtnStart").onClick.AddListener(menu.BtnStart);
        Build.Btn(menu.transform, "BtnShop").onClick.AddListener(menu.BtnShop);

        var chapter = Build.Add<PanelSelectChapter>(canvas, PanelSelectChapter.panelName, false);
        chapter.showTanks = Build.Add<ShowTanks>(chapter.transform, "Tanks");
        // Both fields receive the same array, so a slot changed through one is seen through the
        // other. For tanks this is MaxPlayer, six slots.
        chapter.showTanks.uiTanks = chapter.showTanks.tanksItem = RoleSlots(chapter.showTanks.transform, "Tank", Data.MaxPlayer);
        chapter.showPlanes = Build.Add<ShowPlanes>(chapter.transform, "Planes");
        // Planes get MaxFollowC, five slots, shared between uiPlane and planesItems in the same
        // way.
        chapter.showPlanes.uiPlane = chapter.showPlanes.planesItems = RoleSlots(chapter.showPlanes.transform, "Plane", Data.MaxFollowC);
        Build.Btn(chapter.transform, "BtnRole").onClick.AddListener(chapter.BtnRole);
        Build.Btn(chapter.transform, "BtnBack").onClick.AddListener(chapter.BtnBack);

        var lucky = Build.Add<PanelLucky>(canvas, PanelLucky.panelName, false);
        Build.Label(lucky.transform, "Title", "寻宝");
        Build.Btn(lucky.transform, "BtnBack").onClick.AddListener(lucky.BtnBack);

        var buy = Build.Add<PanelBuyRoleTips>(canvas, PanelBuyRoleTips.panelName, false);
        buy.roleText = Build.Label(buy.transform, "Role");
        buy.costText = Build.Label(buy.transform, "Cost");
        Build.Btn(buy.transform, "BtnBuy").onClick.AddListener(buy.BtnBuy);
        Build.Btn(buy.transform, "BtnBack").onClick.AddListener(buy.BtnBack);

        var tryUse = Build.Add<PanelTryUseRole>(canvas, PanelTryUseRole.panelName, false);
        tryUse.roleText = Build.Label(tryUse.transform, "Role");
        Build.Btn(tryUse.transform, "BtnBuy").onClick.AddListener(tryUse.BtnBuy);
        Build.Btn(tryUse.transform, "BtnBack").onClick.AddListener(tryUse.BtnBack);

        var repair = Build.Add<PanelRepairTips>(canvas, PanelRepairTips.panelName, false);
        repair.roleText = Build.Label(repair.transform, "Role");
        Build.Btn(repair.transform, "BtnRepair").onClick.AddListener(repair.BtnRepair);
        Build.Btn(repair.transform, "BtnBack").onClick.AddListener(repair.BtnBack);
    }

    // 角色模型的位置，兼作显示开关（uiTanks 与 tanksItem 同一组）
    static Transform[] RoleSlots(Transform parent, string name, int n)
    {
        // Each slot is a child created with the active flag false and named name plus index. For
        // example, "Tank" with n = 6 gives Tank0 to Tank5, and n = 0 gives an empty array.
        var items = new Transform[n];
        for (int i = 0; i < n; i++) items[i] = Build.Node(parent, name + i, false).transform;
        return items;
    }
}
