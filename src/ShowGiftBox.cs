/*
 * Shows the box while the path's role gift is unbought: tank 1 on the tank path, plane 1 on any
 * other.
 */
using UnityEngine;

//推送礼包盒：角色礼包没买时显示
public class ShowGiftBox : MonoBehaviour
{
    public static ShowGiftBox self;

    public GameObject giftBox;

    void Awake()
    {
        self = this;
    }

    public bool beShowGiftBox(GiftBoxPathEnum path)
    {
        bool show = path == GiftBoxPathEnum.Path_SelectTank ? !PanelGiftRole1CJ.CheckBuy() : !PanelGiftRole2WD.CheckBuy();
        giftBox.SetActive(show);
        return show;
    }
}
