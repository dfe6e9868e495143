/*
 * Runs tests one at a time because they share one static host and its PlayerPrefs. Menu returns
 * the five-second dump.
 */
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class TestGame
{
    // 全新玩家，跳过开场动画，等到主菜单出现
    public static string Menu()
    {
        Host.Start(null);
        PlayerPrefs.SetString("beShowAnimation", "1");
        return Host.Run("wait 5");
    }
}
