/*
 * Moves the carport camera between two fixed views, one per stand, and their close-ups. setMove
 * picks the view index from the move type and kills any running tweens. NOMAL snaps at once; any
 * other type tweens position and rotation over moveTime. When the position tween completes,
 * cameraMoveType returns to NOMAL and the callback runs.
 */
using System;
using UnityEngine;
using DG.Tweening;

//车库相机：在坦克位、飞机位和各自的近景之间移动
public class CameraChange : MonoBehaviour
{
    public Vector3[] views;//0 坦克 1 飞机
    public Vector3[] moveInViews;//近景
    public Vector3[] angles;//朝向
    public float moveTime;

    [NonSerialized]
    public CameraMoveType cameraMoveType;

    int viewI;
    Tween move, turn;

    public void setMove(CameraMoveType moveType, int index, Action action)
    {
        if (moveType == CameraMoveType.NOMAL) viewI = index;
        else if (moveType == CameraMoveType.QUICK) viewI = 1 - index;
        Vector3 end = (moveType == CameraMoveType.MOVEIN ? moveInViews : views)[viewI];
        // turn is always created together with move, so a non-null move means turn can be killed
        // too.
        if (move != null) { move.Kill(); turn.Kill(); }

        cameraMoveType = moveType;
        if (moveType == CameraMoveType.NOMAL)
        {
            transform.position = end;
            transform.localEulerAngles = angles[viewI];
            if (action != null) action();
            return;
        }
        turn = transform.DOLocalRotate(angles[viewI], moveTime, RotateMode.Fast);
        move = transform.DOMove(end, moveTime).OnComplete(delegate ()
        {
            cameraMoveType = CameraMoveType.NOMAL;
            if (action != null) action();
        });
    }
}
