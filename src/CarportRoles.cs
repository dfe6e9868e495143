/*
 * Drives the carport display of tank or plane models. Awake clones one model per prefab into its
 * slot. ShowChangeRoles picks which model is visible and stores its index in roleI, and the move
 * methods slide the whole carport between a camera corner and its starting position. Panels call
 * an Out method, then ShowChangeRoles, then the matching In method, so roleI must be updated
 * before the In call for the arrival effect to play on the new model. Tank-mode roles flagged
 * BeHuangJin drop in from above with a sound instead of sliding.
 */
using UnityEngine;
using DG.Tweening;

public class CarportRoles : MonoBehaviour
{
    /// <summary>
    /// Cloned models, indexed the same as the prefab list and the rolesItem slots.
    /// </summary>
    Transform[] roles;
    public RoleType roleType;
    public Transform[] uiRoles;
    public Transform[] rolesItem;

    public Transform controlCamera;
    public UICamera cameraTF;

    public float MoveOutTime;
    public float MoveInTime;

    public AudioClip Tank6ComeInAudio;
    public Transform Tank6ComeInAni;

    /// <summary>
    /// Home position captured in CloneRole; every In tween returns the carport here.
    /// </summary>
    Vector3 initPos;
    Vector3 initTank6ComeAni;
    [System.NonSerialized]
    public Transform myTF;

    int roleI;

    /// <summary>
    /// Depth at which GetCorners is sampled, so slide start and end points lie at the carport's own
    /// distance from the camera.
    /// </summary>
    float distance;//panelSelect panel下相机到坦克的距离

    void Awake()
    {
        myTF = this.transform;
        CloneRole();
    }

    void OnEnable()
    {
        // Starts hidden on every enable; only the drop-in branch of the In methods shows it.
        if (Tank6ComeInAni)
        {
            Tank6ComeInAni.gameObject.SetActive(false);
        }
    }

    void CloneRole()
    {

        if (roleType == RoleType.T_Plane)
        {
            roles = new Transform[Data.self.UiRole_Plane.Length];
        }
        else
        {
            roles = new Transform[Data.self.UiRole_Tank.Length];
        }

        for (int i = 0; i < roles.Length; i++)
        {
            // Each clone is parented to rolesItem[i], keeping its local transform, so rolesItem
            // needs at least as many slots as the prefab list; SetRoleI gives the clone its index.
            roles[i] = Instantiate(roleType != RoleType.T_Tank ? Data.self.UiRole_Plane[i] : Data.self.UiRole_Tank[i]);
            roles[i].SetParent(rolesItem[i], false);
            roles[i].GetComponent<UiRole>().SetRoleI(i);
        }
        initPos = new Vector3(myTF.position.x, myTF.position.y, myTF.position.z);
        // Measured once here, so later camera moves do not change the corner depth.
        distance = Vector3.Distance(myTF.position, cameraTF.transform.position);

        if (Tank6ComeInAni)
        {
            initTank6ComeAni = new Vector3(Tank6ComeInAni.position.x, Tank6ComeInAni.position.y, Tank6ComeInAni.position.z);
        }
    }

    void Update()
    {
        // Holds the effect at its captured world position every frame, whatever else moves it.
        if (Tank6ComeInAni)
        {
            Tank6ComeInAni.position = initTank6ComeAni;
        }
    }

    public void moveRightInRoles()
    {
        // Drop-in path: the carport is placed 18 units above home and eased with InExpo over twice
        // MoveOutTime, so it starts slowly and lands fast; the return skips the side slide.
        if (roles[roleI].GetComponent<UiRole>().BeHuangJin && roleType == RoleType.T_Tank)
        {
            if (Tank6ComeInAudio)
            {
                SoundEffectMgr.self.SetPlayEffectAC(Tank6ComeInAudio);
            }

            if (Tank6ComeInAni)
            {
                Tank6ComeInAni.gameObject.SetActive(true);
            }

            myTF.position = initPos + new Vector3(0, 18, 0);
            myTF.DOMove(initPos, MoveOutTime * 2).OnComplete(delegate ()
            {
                // The tween can finish after the model or this object was hidden, so the appear
                // effect runs only if both are still active.
                if (roles[roleI].gameObject.activeSelf && this.gameObject.activeSelf)
                {
                    roles[roleI].GetComponent<UiRole>().showRoleAppear(null);
                }
                
            }).SetEase(Ease.InExpo);
            return;
        }

        // Otherwise the carport starts at corner 3's x and z, keeping its current height, and
        // slides home over MoveOutTime.
        Vector3[] worldC = cameraTF.GetCorners(distance);
        Vector3 startMove = new Vector3(worldC[3].x, this.transform.position.y, worldC[3].z);
        myTF.position = startMove;//起点
        myTF.DOMove(initPos, MoveOutTime).OnComplete(delegate ()
        {
            if (roles[roleI].gameObject.activeSelf && this.gameObject.activeSelf)
            {
                roles[roleI].GetComponent<UiRole>().showRoleAppear(null);
            }
        });
    }

    public void moveRightOutRoles()
    {
        // Leaves toward corner 3 with no callback; a leftward switch exits here and then enters
        // from corner 0 through moveLeftInRoles.
        Vector3[] worldC = cameraTF.GetCorners(distance);
        Vector3 endMove = new Vector3(worldC[3].x, myTF.position.y, worldC[3].z);

        myTF.DOMove(endMove, MoveOutTime);
    }

    public void moveLeftInRoles()
    {
        // Same drop-in branch as moveRightInRoles, chosen from the model at roleI.
        if (roles[roleI].GetComponent<UiRole>().BeHuangJin && roleType == RoleType.T_Tank)
        {
            if (Tank6ComeInAudio)
            {
                SoundEffectMgr.self.SetPlayEffectAC(Tank6ComeInAudio);
            }

            if (Tank6ComeInAni)
            {
                Tank6ComeInAni.gameObject.SetActive(true);
            }

            myTF.position = initPos + new Vector3(0, 18, 0);
            myTF.DOMove(initPos, MoveOutTime*2).OnComplete(delegate ()
            {
                if (roles[roleI].gameObject.activeSelf && this.gameObject.activeSelf)
                {
                    roles[roleI].GetComponent<UiRole>().showRoleAppear(null);
                }
            }).SetEase(Ease.InExpo);
            return;
        }


        // Mirror of the right-side slide, starting from corner 0 instead of corner 3.
        Vector3[] worldC = cameraTF.GetCorners(distance);
        Vector3 startMove = new Vector3(worldC[0].x, myTF.position.y, worldC[0].z);
        myTF.position = startMove;//起点
        myTF.DOMove(initPos, MoveOutTime).OnComplete(delegate ()
        {
            if (roles[roleI].gameObject.activeSelf && this.gameObject.activeSelf)
            {
                roles[roleI].GetComponent<UiRole>().showRoleAppear(null);
            }
        });
    }

    public void moveLeftOutRoles()
    {
        // Leaves toward corner 0; a rightward switch calls this before moveRightInRoles.
        Vector3[] worldC = cameraTF.GetCorners(distance);
        Vector3 endMove = new Vector3(worldC[0].x, myTF.position.y, worldC[0].z);

        myTF.DOMove(endMove, MoveOutTime);
    }

    //玩家自动旋转摸型
    public Tween SetRoleRotationRound()
    {
        // Adds a full -360 turn around y. FastBeyond360 keeps it a full turn instead of no
        // rotation, and SetLoops(-1) repeats it every 5 seconds until the returned tween is
        // killed.
        Vector3 endValue = uiRoles[roleI].localEulerAngles + new Vector3(0, -360f, 0);
        Tween round = uiRoles[roleI].DOLocalRotate(endValue, 5f, RotateMode.FastBeyond360).SetLoops(-1);
        return round;
    }

    //单个角色效果变换同个角色出场效果不变
    public void ShowChangeRoles(int index)
    {
        // roleI is set only here, so the move, rotation and special-animation methods act on the
        // last index passed in.
        roleI = index;
        hideRoles();
        uiRoles[index].gameObject.SetActive(true);

        //预警机
        if (roleType == RoleType.T_Plane)
        {
            // The plane effect is hidden only for the last follow index, MaxFollowC - 1.
            if (index == Data.MaxFollowC - 1)
            {
                PanelCarport.self.planeAni.gameObject.SetActive(false);
            }
            else
            {
                PanelCarport.self.planeAni.gameObject.SetActive(true);
            }
        }
        //坦克和预警机不同角度
        if (roleType == RoleType.T_Tank && index == 2)
        {
            // Yaw is relative to the camera: with a camera yaw of 180, tank index 2 faces 150 and
            // every other model faces 120.
            uiRoles[index].eulerAngles = new Vector3(0, cameraTF.transform.eulerAngles.y - 30, 0);
        }
        else
        {
            uiRoles[index].eulerAngles = new Vector3(0, cameraTF.transform.eulerAngles.y - 60, 0);
        }
    }

    public void ShowTanks(int roleI)
    {
        // Swaps the visible model without updating roleI.
        hideRoles();
        uiRoles[roleI].gameObject.SetActive(true);
    }
    void hideRoles()
    {
        for (int i = 0; i < uiRoles.Length; i++)
        {
            uiRoles[i].gameObject.SetActive(false);
        }
    }

    public void ShowSpecialAni()
    {
        roles[roleI].GetComponent<UiRole>().SetShowSpecialAni();
    }

}
