/*
 * Checks the launch sequence. When the "beShowAnimation" preference is not set, two opening
 * animations play before the loading bar. Setting it, or pressing back, goes straight to the bar.
 * The bar then gives way to the main menu.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstLaunchPlaysBothAnimationsThenTheBarThenUIScene()
    {
        Host.Start(null);
        string s = Host.Run("wait 0.5");
        Assert.Contains("Init/UI/Animation1 <kaichang_1", s);
        Assert.DoesNotContain("Init/UI/Progress", s);
        s = Host.Run("wait 1");
        Assert.Contains("Init/UI/Animation2 <kaichang_2", s);
        Assert.DoesNotContain("Init/UI/Animation1", s);
        s = Host.Run("wait 1");
        Assert.Contains("Init/UI/Progress/Text \"18%\"", s);
        Assert.Contains("Music ♪M_BG_Menu", s);
        string last = "";
        // The loop polls in 0.01 second steps and keeps the bar's last fill value until the
        // progress UI disappears. That last value must be 0.99.
        while (s.Contains("Init/UI/Progress"))
        {
            last = Regex.Match(s, "Bar \\[image fill=(\\S+)\\]").Groups[1].Value;
            s = Host.Run("wait 0.01");
        }
        Assert.Equal("0.99", last);
        Assert.Contains("Canvas/PanelMainMenu", s);
        Assert.DoesNotContain("Init/", s);
        Assert.Equal("1", PlayerPrefs.GetString("beShowAnimation"));
    }

    [Fact]
    public void LaterLaunchGoesStraightToTheBarWithTheParticleFollowing()
    {
        Host.Start(null);
        // The preference is set after Start but before the first wait, and that still skips the
        // animations.
        PlayerPrefs.SetString("beShowAnimation", "1");
        string s = Host.Run("wait 0.1");
        Assert.DoesNotContain("Init/UI/Animation1", s);
        Assert.Contains("Init/UI/Progress/Bar [image fill=0.07]", s);
        Assert.Contains("Init/ProgressParticle @(-4.30, -3.00, 0.00)", s);
        s = Host.Run("wait 1");
        Assert.Contains("Init/UI/Progress/Bar [image fill=0.37]", s);
        // The particle moves 3.00 along x while the fill moves 0.30, so it covers 10 units per
        // full bar.
        Assert.Contains("Init/ProgressParticle @(-1.30, -3.00, 0.00)", s);
    }

    [Fact]
    public void BackSkipsTheAnimationsToTheBar()
    {
        Host.Start(null);
        Host.Run("wait 0.2");
        string s = Host.Run("click Init/UI/BtnBack");
        Assert.Contains("Init/UI/Progress/Bar", s);
        Assert.DoesNotContain("Init/UI/Animation", s);
        Assert.DoesNotContain("Init/UI/BtnBack", s);
    }
}
