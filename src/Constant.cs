/*
 * Reached through self after Awake. It holds the plane debris sprites and the boss names by enum
 * value, and gives the pushed role: tank 2 at chapter 2, plane 2 at chapter 3, otherwise -1.
 */
using UnityEngine;

public class Constant : MonoBehaviour
{
    public static Constant self;

    public Sprite[] planeDebrisImg;

    static readonly string[] bossNames = { "病毒大王", "机械巨兽", "暗影飞龙" };

    void Awake()
    {
        self = this;
    }

    //第 chapterNo 关（从 1 起）推送的角色（从 1 起），没有为 -1
    public int GetPushRole(RoleType roleType, int chapterNo)
    {
        if (roleType == RoleType.T_Tank) return chapterNo == 2 ? 2 : -1;
        return chapterNo == 3 ? 2 : -1;
    }

    public string GetBossName(BossEnum boss)
    {
        return bossNames[(int)boss];
    }
}
