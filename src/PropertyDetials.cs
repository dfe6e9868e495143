using UnityEngine;
using UnityEngine.UI;

//角色属性：等级
public class PropertyDetials : MonoBehaviour
{
    public Text levelText;

    public void showDetials(RoleType roleType, int roleI)
    {
        levelText.text = "等级 " + GameDataSave.GetLevel(roleType, roleI) + "/" + RoleCostData.self.MaxLevel;
    }
}
