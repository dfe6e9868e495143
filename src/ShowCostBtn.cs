/*
 * Writes a cost label into this object's Text; payNames is indexed by PayTypeEnum value, so its
 * order must stay RMB, Diamond, Gold.
 */
using UnityEngine;
using UnityEngine.UI;

//按钮上显示花费：类型和数量
public class ShowCostBtn : MonoBehaviour
{
    static readonly string[] payNames = { "RMB", "钻石", "金币" };

    public void setShowBtn(PayTypeEnum type, int num)
    {
        GetComponent<Text>().text = payNames[(int)type] + " " + num;
    }

    //碎片解锁
    public void setShowBtn(int itemId, int num)
    {
        GetComponent<Text>().text = "碎片 " + num;
    }
}
