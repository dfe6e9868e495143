/*
 * Checks the win screen. The win and endless host commands end a chapter, and the tests read the
 * staged target texts, ticks and stars, the star count from settleTarget, and the saved pass
 * record. P is the PanelGameSuccess path prefix.
 */
using UnityEngine;
using Xunit;

public class SettleTests
{
    const string P = "Canvas/PanelGameSuccess/";

    [Fact]
    public void WinShowsTargetsTicksAndStarsOneAfterAnother()
    {
        TestGame.Menu();
        // Chapter 0 is won in 95 s. Target 1 shows first and the other two after 0.2 s. 95 s meets
        // the 120 s limit but not the 90 s one, so Target0 and Target1 get ticks and two stars
        // appear 0.2 s apart with their sounds.
        string s = Host.Run("win 0 95");
        Assert.Contains("\"1.击败3波病毒怪\"", s);
        Assert.DoesNotContain("2.在", s);
        s = Host.Run("wait 0.2");
        Assert.Contains("\"2.在120秒内过关\"", s);
        Assert.Contains("\"3.在90秒内过关\"", s);
        Assert.Contains(P + "Targets/Target0/Get", s);
        Assert.Contains(P + "Targets/Target1/Get", s);
        Assert.DoesNotContain(P + "Targets/Target2/Get", s);
        Assert.Contains(P + "Stars/Star0", s);
        Assert.Contains("♪E_Settle_Star1", s);
        Assert.DoesNotContain(P + "Stars/Star1", s);
        s = Host.Run("wait 0.2");
        Assert.Contains(P + "Stars/Star1", s);
        Assert.Contains("♪E_Settle_Star2", s);
        s = Host.Run("wait 1");
        Assert.DoesNotContain(P + "Stars/Star2", s);
        Assert.Contains(P + "Stars/Star1/Particle", s);
        Assert.Contains("cg_jiesuan_2", s);
        Assert.Contains("Canvas/PanelSelectChapter", Host.Run("click " + P + "BtnBack"));
    }

    /// <summary>
    /// Sets the chapter and pass time on Data.self, then asks settleTarget for the stars of a win.
    /// </summary>
    static int Stars(int chapter, float seconds)
    {
        Data.self.selectChapterI = chapter;
        Data.self.passGameUseTime = seconds;
        return PanelGameSuccess.self.settleTarget.getSettleTarget(true);
    }

    [Fact]
    public void StarsAtAndPastEachTimeLimit()
    {
        TestGame.Menu();
        Host.Run("win 0 1");
        var chapters = ChapterMgr.self.chaptersCtrl;
        Assert.Equal(7, chapters.Length);
        for (int i = 0; i < chapters.Length; i++)
        {
            // Limits are inclusive, with t3 < t2. Exactly t3 gives 3 stars, t3 + 0.01 gives 2, t2
            // still gives 2, anything beyond gives 1, and a loss gives 0.
            int t2 = chapters[i].levelStarsCondition[1].conditionNum, t3 = chapters[i].levelStarsCondition[2].conditionNum;
            Assert.True(t3 < t2);
            Assert.Equal(3, Stars(i, t3));
            Assert.Equal(2, Stars(i, t3 + 0.01f));
            Assert.Equal(2, Stars(i, t2));
            Assert.Equal(1, Stars(i, t2 + 0.01f));
            Assert.Equal(1, Stars(i, 10000));
            Assert.Equal(0, PanelGameSuccess.self.settleTarget.getSettleTarget(false));
        }
    }

    [Fact]
    public void EndlessShowsDistanceAndWaves()
    {
        TestGame.Menu();
        // An endless run of 1234 m that reaches station 5. Target0 gets no tick but Star2 shows,
        // the pass record stays -1, and back clears EndLessModeMgr.Instance.
        Assert.Contains("\"1.前进1234米\"", Host.Run("endless 1234 5"));
        string s = Host.Run("wait 1");
        Assert.Contains("\"2.通过第5站\"", s);
        Assert.Contains("\"3.拯救2个小坏蛋\"", s);
        Assert.DoesNotContain(P + "Targets/Target0/Get", s);
        Assert.Contains(P + "Stars/Star2", s);
        Assert.Equal(-1, GameDataSave.GetPassChapterI());
        Host.Run("back");
        Assert.Null(EndLessModeMgr.Instance);
    }

    [Fact]
    public void WinRecordsTheChapterAsPassed()
    {
        TestGame.Menu();
        // -1 means no chapter has been passed; winning chapter 2 and then chapter 6 stores 2, then
        // 6.
        Assert.Equal(-1, GameDataSave.GetPassChapterI());
        Assert.Contains("\"1.击败" + Constant.self.GetBossName(BossEnum.VirusKing) + "\"", Host.Run("win 2 500"));
        Assert.Equal(2, GameDataSave.GetPassChapterI());
        Assert.Contains("\"1.拯救5只小动物\"", Host.Run("win 6 10"));
        Assert.Equal(6, GameDataSave.GetPassChapterI());
    }
}
