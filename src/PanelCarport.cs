/*
 * Scene holder reached through the static self: Awake records the instance and then hides it, and
 * setCameraMoveChange passes a move type, index and completion action straight to
 * camerachange.setMove.
 */
using System;
using UnityEngine;

//车库：坦克与飞机的展示台、相机、探照灯
public class PanelCarport : MonoBehaviour
{
    public static PanelCarport self;

    public CarportRoles tankCarport;
    public CarportRoles planeCarport;
    public Transform planeAni;
    public Transform spotLightObj;
    public CameraChange camerachange;

    //场景加载时是显示的：先记下self再隐藏，等角色界面打开
    void Awake()
    {
        self = this;
        gameObject.SetActive(false);
    }

    public void setCameraMoveChange(CameraMoveType moveType, int index, Action action)
    {
        camerachange.setMove(moveType, index, action);
    }
}
