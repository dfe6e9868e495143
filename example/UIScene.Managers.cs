/*
 * Adds the manager components to the Managers object, Data first. It fills Constant's plane debris
 * sprites and gives UiMgr the canvas plus the shared tips, teach-finger and gift-box widgets.
 */
using UnityEngine;

// 管理器（Data 在前）和画布上的公用小件：提示、引导手指、推送礼包盒
static partial class UIScene
{
    static partial void BuildManagers(Transform managers, Transform canvas)
    {
        GameObject m = managers.gameObject;
        m.AddComponent<Data>();
        m.AddComponent<RoleCostData>();
        m.AddComponent<InitSet>();
        m.AddComponent<UiDepth>();
        // The array length ties the debris sprites to Data.MaxFollowC, so with five planes the
        // names run PlaneDebris0 to PlaneDebris4.
        Sprite[] debris = new Sprite[Data.MaxFollowC];
        for (int i = 0; i < debris.Length; i++) debris[i] = Build.Spr("PlaneDebris" + i);
        m.AddComponent<Constant>().planeDebrisImg = debris;
        UiMgr ui = m.AddComponent<UiMgr>();
        ui.uiCanvas = canvas.gameObject;
        ui.panelShowTips = Build.Add<PanelShowTips>(canvas, "PanelShowTips");
        PanelTeach teach = Build.Add<PanelTeach>(canvas, "PanelTeach");
        teach.finger = Build.Node(teach.transform, "Finger", false);
        ShowGiftBox gift = Build.Add<ShowGiftBox>(canvas, "ShowGiftBox");
        gift.giftBox = Build.Node(gift.transform, "GiftBox", false);
    }
}
