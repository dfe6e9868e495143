/*
 * setPointIndex gives the dot at index pointOn and the rest pointOff; an out-of-range index turns
 * all off.
 */
using UnityEngine;
using UnityEngine.UI;

//翻页小圆点
public class SelectPoint : MonoBehaviour
{
    public Image[] points;
    public Sprite pointOn;
    public Sprite pointOff;

    public void setPointIndex(int index)
    {
        for (int i = 0; i < points.Length; i++)
        {
            points[i].sprite = i == index ? pointOn : pointOff;
        }
    }
}
