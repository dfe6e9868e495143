/*
 * Builds the role prefabs, the 3D carport with its camera and two role stands, and four canvas
 * panels: tank select, tank upgrade, plane select and plane upgrade. Tank panels get a BtnControl
 * component that receives the Button references, with no onClick wired here. Plane panels get
 * their onClick listeners wired directly in this file. Helper methods build the repeated pieces:
 * idle role prefabs, carport stands, display components on text labels, page dots, cost buttons
 * and the plane button group. The prefab arrays are stored in Data, so Data must already be on the
 * managers object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// 车库（角色模型、相机、探照灯）与坦克、飞机的选择和升级界面
static partial class UIScene
{
    static partial void BuildRoles(Transform managers, Transform canvas)
    {
        //角色预制体：Animator 平时播 Idle，5 号坦克是黄金坦克
        Transform prefabs = Build.Node(null, "Prefabs", false).transform;
        // This relies on BuildManagers having added Data first, as UIScene.Create orders the
        // calls. Otherwise data is null and the next line throws.
        Data data = managers.GetComponent<Data>();
        data.UiRole_Tank = Prefabs(prefabs, "Tank", Data.MaxPlayer);
        // Index 5 is the last of MaxPlayer = 6 tanks, so marking it golden needs MaxPlayer to stay
        // above 5.
        data.UiRole_Tank[5].GetComponent<UiRole>().BeHuangJin = true;
        data.UiRole_Plane = Prefabs(prefabs, "Plane", Data.MaxFollowC);

        //车库：相机对着坦克台，退后右转对着飞机台（两台离相机初始位置一样远，滑动的边缘才对）
        var carport = Build.Add<PanelCarport>(null, "Carport");
        Transform cp = carport.transform;
        var cam = Build.Add<UICamera>(cp, "Camera");
        cam.gameObject.AddComponent<Camera>();
        var mover = carport.camerachange = cam.gameObject.AddComponent<CameraChange>();
        // views[0] at (0,2,-10) faces +z toward the tank stand at the origin, 10 units away.
        // views[1] at (-10,2,-20), turned 90 degrees on y, faces +x toward the plane stand at
        // (0,0,-20), also 10 units away.
        mover.views = new[] { new Vector3(0, 2, -10), new Vector3(-10, 2, -20) };
        // The close-ups halve those distances to 5 units and lower the camera to 1.5.
        mover.moveInViews = new[] { new Vector3(0, 1.5f, -5), new Vector3(-5, 1.5f, -20) };
        mover.angles = new[] { Vector3.zero, new Vector3(0, 90, 0) };
        // 0.5 s is the tween length CameraChange uses for every move other than NOMAL.
        mover.moveTime = 0.5f;
        // The camera starts at the tank view, whose angle entry is zero rotation, so no initial
        // turn is needed.
        cam.transform.position = mover.views[0];
        var tanks = carport.tankCarport = Carport(cp, "Tanks", RoleType.T_Tank, Data.MaxPlayer, Vector3.zero, cam);
        var comeIn = Build.Add<Animator>(tanks.transform, "Tank6ComeIn");
        comeIn.defaultState = "ComeIn";
        tanks.Tank6ComeInAni = comeIn.transform;
        tanks.Tank6ComeInAudio = Build.Clip("E_Tank6_ComeIn");
        // The plane stand at z = -20 is the point views[1] and moveInViews[1] look at.
        carport.planeCarport = Carport(cp, "Planes", RoleType.T_Plane, Data.MaxFollowC, new Vector3(0, 0, -20), cam);
        carport.spotLightObj = Build.Node(cp, "SpotLight").transform;
        carport.spotLightObj.position = new Vector3(0, 6, 0);
        var planeAni = Build.Add<Animator>(cp, "PlaneAni");
        planeAni.defaultState = "Fly";
        planeAni.transform.position = new Vector3(5, 5, -20);
        carport.planeAni = planeAni.transform;

        //坦克选择
        var st = Build.Add<PanelSelectTank>(canvas, PanelSelectTank.panelName, false);
        Transform t = st.transform;
        // BtnControlSelectTank receives the panel and its Button objects. No onClick listener is
        // added for this panel here.
        var sc = st.gameObject.AddComponent<BtnControlSelectTank>();
        sc.panelSelectTank = st;
        sc.btnBack = Build.Btn(t, "BtnBack");
        sc.btnStart = Build.Btn(t, "BtnStart");
        st.btnStartTF = sc.btnStart.transform;
        sc.btnLeft = Build.Btn(t, "BtnLeft");
        sc.btnRight = Build.Btn(t, "BtnRight");
        sc.btnFindTreasure = Build.Btn(t, "BtnFindTreasure");
        sc.btnVip = Build.Btn(t, "BtnVip");
        st.powerNums = OnText<SpriteNumber>(t, "Power");
        st.sortCompent = OnText<SortCompent>(t, "Sort");
        st.selectPoints = Points(t, Data.MaxPlayer);
        st.slideEventTrigger = Build.Add<SlideEventTrigger>(t, "Slide");
        var tb = st.tanksBtnContrl = Build.Add<TanksBtnCntrl>(t, "Btns");
        // The inline assignment stores the ShowCostBtn in TanksBtnCntrl and passes the same value
        // to Btn. Btn finds the Button on that object for the controller.
        sc.btnUnLock = Btn(tb.btnUnLock = CostBtn(tb.transform, "BtnUnLock"));
        sc.btnUpgrade = Btn(tb.btnUpdate = CostBtn(tb.transform, "BtnUpgrade"));
        sc.btnMaxLevel = Btn(tb.btnMaxLevel = CostBtn(tb.transform, "BtnMaxLevel"));
        // Repair has no cost text, so it is a plain Button; only its transform goes to
        // TanksBtnCntrl.
        sc.btnRepair = Build.Btn(tb.transform, "BtnRepair");
        tb.btnRepair = sc.btnRepair.transform;

        //坦克升级
        var tu = Build.Add<PanelTankUpdate>(canvas, PanelTankUpdate.panelName, false);
        // t and tb are reused for the upgrade panel. Its middle button is named BtnUpLv but fills
        // the same btnUpdate field as select's BtnUpgrade.
        t = tu.transform;
        var uc = tu.gameObject.AddComponent<BtnControlTankUpdate>();
        uc.panelTankUpdate = tu;
        uc.btnBack = Build.Btn(t, "BtnBack");
        tu.btnBackTF = uc.btnBack.transform;
        uc.btnLeft = Build.Btn(t, "BtnLeft");
        uc.btnRight = Build.Btn(t, "BtnRight");
        tu.selectPoints = Points(t, Data.MaxPlayer);
        tu.propertyDetials = OnText<PropertyDetials>(t, "Property");
        tu.slideEventTrigger = Build.Add<SlideEventTrigger>(t, "Slide");
        tb = tu.tanksBtnCntrl = Build.Add<TanksBtnCntrl>(t, "Btns");
        uc.btnUnLock = Btn(tb.btnUnLock = CostBtn(tb.transform, "BtnUnLock"));
        uc.btnUpLv = Btn(tb.btnUpdate = CostBtn(tb.transform, "BtnUpLv"));
        uc.btnMaxLevel = Btn(tb.btnMaxLevel = CostBtn(tb.transform, "BtnMaxLevel"));

        //飞机选择：按钮直接连到界面和 PlaneBtnContrl，买到后刷新
        var sp = Build.Add<PanelSelectPlane>(canvas, PanelSelectPlane.panelName, false);
        t = sp.transform;
        Build.Btn(t, "BtnBack").onClick.AddListener(sp.BtnBack);
        var start = Build.Btn(t, "BtnStart");
        // onClick takes a parameterless action, so the lambda binds the true argument to BtnStart.
        start.onClick.AddListener(() => sp.BtnStart(true));
        sp.btnStartTF = start.transform;
        Build.Btn(t, "BtnLeft").onClick.AddListener(sp.BtnLeft);
        Build.Btn(t, "BtnRight").onClick.AddListener(sp.BtnRight);
        Build.Btn(t, "BtnFindTreasure").onClick.AddListener(sp.BtnFindTreasure);
        Build.Btn(t, "BtnVip").onClick.AddListener(sp.BtnVip);
        sp.powerNums = OnText<SpriteNumber>(t, "Power");
        sp.sortCompent = OnText<SortCompent>(t, "Sort");
        sp.selectPoints = Points(t, Data.MaxFollowC);
        sp.slideEventTrigger = Build.Add<SlideEventTrigger>(t, "Slide");
        // After unlock or max level, plane select refreshes through showDetials(false), the same
        // call PanelBuyRoleTips makes after a purchase.
        var pb = sp.planeBtnContrl = PlaneBtns(t, () => sp.showDetials(false));
        // On plane select the upgrade button only calls BtnLoadProperty and adds no refresh.
        pb.btnUpdate = CostBtn(pb.transform, "BtnUpgrade", pb.BtnLoadProperty);
        Button repair = Build.Btn(pb.transform, "BtnRepair");
        repair.onClick.AddListener(pb.BtnRepair);
        pb.btnRepair = repair.transform;

        //飞机升级
        var pu = Build.Add<PanelPlaneUpdate>(canvas, PanelPlaneUpdate.panelName, false);
        t = pu.transform;
        Button back = Build.Btn(t, "BtnBack");
        back.onClick.AddListener(pu.BtnBack);
        pu.btnBackTF = back.transform;
        pu.selectPoints = Points(t, Data.MaxFollowC);
        pu.propertyDetials = OnText<PropertyDetials>(t, "Property");
        // The upgrade panel passes its own showDetials as the refresh, so unlock and max level
        // refresh its details.
        pb = pu.planeBtnContrl = PlaneBtns(t, pu.showDetials);
        // Listeners run in the order added, so BtnUpdateLV runs before showDetials redraws the
        // upgraded values.
        pb.btnUpdate = CostBtn(pb.transform, "BtnUpLv", pb.BtnUpdateLV, pu.showDetials);
    }

    static Transform[] Prefabs(Transform prefabs, string name, int n)
    {
        // Each prefab is an Animator that defaults to Idle and carries a UiRole, named name plus
        // index, for example Plane0 to Plane4.
        var roles = new Transform[n];
        for (int i = 0; i < n; i++)
        {
            var ani = Build.Add<Animator>(prefabs, name + i);
            ani.defaultState = "Idle";
            ani.gameObject.AddComponent<UiRole>();
            roles[i] = ani.transform;
        }
        return roles;
    }

    static CarportRoles Carport(Transform parent, string name, RoleType type, int n, Vector3 pos, UICamera cam)
    {
        var roles = Build.Add<CarportRoles>(parent, name);
        roles.transform.position = pos;
        roles.roleType = type;
        roles.cameraTF = cam;
        roles.MoveOutTime = 0.25f;
        roles.MoveInTime = 0.25f;
        // Slot names drop the stand name's last letter, so "Tanks" gives Tank0 and "Planes" gives
        // Plane0. An empty name would make Substring throw.
        roles.uiRoles = roles.rolesItem = RoleSlots(roles.transform, name.Substring(0, name.Length - 1), n);
        return roles;
    }

    //Text 上的显示组件
    static T OnText<T>(Transform parent, string name) where T : Component
    {
        // The display component is added to the label's own GameObject, so it shares that object
        // with the Text.
        return Build.Label(parent, name).gameObject.AddComponent<T>();
    }

    //翻页点 P0、P1…，当前的一个是 PointOn
    static SelectPoint Points(Transform parent, int n)
    {
        var points = Build.Add<SelectPoint>(parent, "Points");
        points.pointOn = Build.Spr("PointOn");
        points.pointOff = Build.Spr("PointOff");
        points.points = new Image[n];
        // One image per page, P0 to P(n-1): six for the tank panels and five for the plane panels.
        for (int i = 0; i < n; i++) points.points[i] = Build.Img(points.transform, "P" + i);
        return points;
    }

    //带花费的按钮（按钮、文字、ShowCostBtn 在同一物体上）
    static ShowCostBtn CostBtn(Transform parent, string name, params UnityAction[] clicks)
    {
        Button btn = Build.Btn(parent, name);
        btn.gameObject.AddComponent<Text>();
        // Actions are added in argument order. For the plane unlock button BtnUnLock runs before
        // refresh, and with no actions the button gets no listener.
        foreach (UnityAction click in clicks) btn.onClick.AddListener(click);
        return btn.gameObject.AddComponent<ShowCostBtn>();
    }

    /// <summary>
    /// This works only for buttons made by CostBtn, where the Button and ShowCostBtn share one
    /// GameObject.
    /// </summary>
    static Button Btn(ShowCostBtn costBtn) { return costBtn.GetComponent<Button>(); }

    //飞机按钮：解锁、满级点了后 refresh；升级（或进升级界面）与修复由调用者加
    static PlaneBtnContrl PlaneBtns(Transform parent, UnityAction refresh)
    {
        var btns = Build.Add<PlaneBtnContrl>(parent, "Btns");
        // The RectTransform for thisTF is added to the Btns object itself.
        btns.thisTF = btns.gameObject.AddComponent<RectTransform>();
        btns.btnUnLock = CostBtn(btns.transform, "BtnUnLock", btns.BtnUnLock, refresh);
        btns.btnMaxLevel = CostBtn(btns.transform, "BtnMaxLevel", btns.BtnMaxLevel, refresh);
        // The Debris node groups a cost label and an image for unlocking with plane debris.
        btns.unLockDebris = Build.Node(btns.transform, "Debris").transform;
        btns.unLockDebrisCost = Build.Label(btns.unLockDebris, "Cost");
        btns.unLockDebrisImg = Build.Img(btns.unLockDebris, "Img");
        return btns;
    }
}
