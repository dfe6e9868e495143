/*
 * Wraps PlayerPrefs for chapter progress and role ownership, level and selection. Keys join the
 * role type name and index, so tank 3's level is stored under "lv_T_Tank_3". Missing keys fall
 * back to defaults: -1 for the passed chapter, not owned, level 1, and current role 0.
 */
using UnityEngine;

//存档
public static class GameDataSave
{
    static string key(RoleType roleType, int roleI) { return roleType + "_" + roleI; }

    //已通过的最高关卡，没有为 -1
    public static int GetPassChapterI() { return PlayerPrefs.GetInt("passChapterI", -1); }

    public static void SetPassChapterI(int chapterI)
    {
        // This only raises the stored chapter, so replaying an earlier chapter never lowers it.
        if (chapterI > GetPassChapterI()) PlayerPrefs.SetInt("passChapterI", chapterI);
    }

    //0 号角色一开始就有
    public static bool BeHas(RoleType roleType, int roleI)
    {
        return roleI == 0 || PlayerPrefs.GetInt("has_" + key(roleType, roleI)) == 1;
    }

    public static void BuyRole(RoleType roleType, int roleI) { PlayerPrefs.SetInt("has_" + key(roleType, roleI), 1); }

    //等级从 1 起
    public static int GetLevel(RoleType roleType, int roleI) { return PlayerPrefs.GetInt("lv_" + key(roleType, roleI), 1); }

    public static void SetLevel(RoleType roleType, int roleI, int lv) { PlayerPrefs.SetInt("lv_" + key(roleType, roleI), lv); }

    //当前选的角色
    public static int GetCurRole(RoleType roleType) { return PlayerPrefs.GetInt("cur_" + roleType); }

    public static void SetCurRole(RoleType roleType, int roleI) { PlayerPrefs.SetInt("cur_" + roleType, roleI); }
}
