/*
 * Turns a finished drag into the left or right action and a click into the click action;
 * setMoveAction must run first.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

//角色区域：左右滑动换角色，点击角色
public class SlideEventTrigger : MonoBehaviour, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    Action leftAction;
    Action rightAction;
    Action clickAction;

    public void setMoveAction(Action left, Action right, Action click)
    {
        leftAction = left;
        rightAction = right;
        clickAction = click;
    }

    public void OnDrag(PointerEventData eventData) { }

    public void OnEndDrag(PointerEventData eventData)
    {
        float dx = eventData.position.x - eventData.pressPosition.x;
        // Press at x 300 and release at 200 gives dx -100, so rightAction runs; zero travel runs
        // neither.
        if (dx < 0) rightAction();//向左滑看下一个
        else if (dx > 0) leftAction();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        clickAction();
    }
}
