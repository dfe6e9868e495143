/*
 * Writes the role type name and a 1-based number, so index 0 shows as 1.
 */
using UnityEngine;
using UnityEngine.UI;

//当前角色的名字
public class SortCompent : MonoBehaviour
{
    public void showSort(RoleType roleType, int roleI)
    {
        GetComponent<Text>().text = (roleType == RoleType.T_Tank ? "坦克" : "飞机") + (roleI + 1);
    }
}
