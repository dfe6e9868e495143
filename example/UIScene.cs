/*
 * Builds the "UIScene" scene: a Managers root and a Canvas, then the partial builders in a fixed
 * order. Managers come first because later builders, such as BuildRoles, read Data from the
 * managers object. Settle comes last.
 */
using UnityEngine;

// "UIScene"：管理器、UI 画布上的所有界面、车库
static partial class UIScene
{
    public static void Create()
    {
        Transform managers = Build.Node(null, "Managers").transform;
        GameObject canvas = Build.Node(null, "Canvas");
        canvas.AddComponent<Canvas>();
        BuildManagers(managers, canvas.transform);
        BuildMenus(managers, canvas.transform);
        BuildRoles(managers, canvas.transform);
        BuildShop(managers, canvas.transform);
        BuildSettle(managers, canvas.transform);
    }

    static partial void BuildManagers(Transform managers, Transform canvas);
    static partial void BuildMenus(Transform managers, Transform canvas);
    static partial void BuildRoles(Transform managers, Transform canvas);
    static partial void BuildShop(Transform managers, Transform canvas);
    static partial void BuildSettle(Transform managers, Transform canvas);
}
