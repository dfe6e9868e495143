/*
 * Role model that plays named Animator states; showRoleAppear runs its callback right after
 * starting Appear, not when the animation ends.
 */
using System;
using UnityEngine;

//角色模型（预制体上），动作都在它的Animator里
public class UiRole : MonoBehaviour
{
    public bool BeHuangJin;//黄金坦克

    int roleI;

    public void SetRoleI(int roleI)
    {
        this.roleI = roleI;
    }

    public void showRoleAppear(Action action)
    {
        GetComponent<Animator>().Play("Appear");
        if (action != null) action();
    }

    public void SetShowSpecialAni()
    {
        GetComponent<Animator>().Play("Special");
    }

    public void ShowTransformCarToRobot()
    {
        GetComponent<Animator>().Play("CarToRobot");
    }
}
