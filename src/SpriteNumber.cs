/*
 * Writes the number into Text with invariant culture, so 1.5 never appears as 1,5.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

//数字显示
public class SpriteNumber : MonoBehaviour
{
    public void setNumber(float num)
    {
        GetComponent<Text>().text = num.ToString(CultureInfo.InvariantCulture);
    }
}
