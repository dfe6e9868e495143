/*
 * Writes the role's saved level over the max level into this object's Text, e.g. 3/10.
 */
using UnityEngine;
using UnityEngine.UI;

//角色属性：等级
public class PropertyDetials : MonoBehaviour
{
    public void showDetials(RoleType roleType, int roleI)
    {
        GetComponent<Text>().text = "等级 " + GameDataSave.GetLevel(roleType, roleI) + "/" + RoleCostData.self.MaxLevel;
    }
}
