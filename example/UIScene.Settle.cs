/*
 * Adds ChapterMgr to the managers and builds the victory panel. The panel holds SettleTarget and
 * SettleStars, three target rows with check marks, three stars each with a particle system, a
 * background animator and a back button. Win and Endless stand in for the end of a battle: each
 * sets Data or EndLessModeMgr fields and then opens the panel. Win clears any endless instance;
 * Endless installs a new one.
 */
using UnityEngine;
using UnityEngine.UI;

// 结算：ChapterMgr，胜利结算界面（目标、星星、粒子、背景动画、返回）；win / endless 代替战斗的结束
static partial class UIScene
{
    static partial void BuildSettle(Transform managers, Transform canvas)
    {
        managers.gameObject.AddComponent<ChapterMgr>();
        GameObject go = Build.Node(canvas, PanelGameSuccess.panelName, false);
        Transform p = go.transform;
        var panel = go.AddComponent<PanelGameSuccess>();
        var target = panel.settleTarget = go.AddComponent<SettleTarget>();
        var stars = panel.settleStars = go.AddComponent<SettleStars>();
        stars.backBGAni = Build.Add<Animator>(p, "BG");
        stars.backBGAni.defaultState = "cg_jiesuan_1";
        Build.Label(p, "Title", "挑战成功");
        Transform ts = Build.Node(p, "Targets").transform, ss = Build.Node(p, "Stars").transform;
        // All six arrays have length 3, matching the three star conditions per chapter. The loop
        // fills index i of each one together.
        target.targetList = new Transform[3];
        target.targetTexts = new Text[3];
        target.targetGet = new Transform[3];
        stars.starsTF = new Transform[3];
        stars.particle_stars = new Transform[3];
        stars.starsParticle = new ParticleSystem[3];
        for (int i = 0; i < 3; i++)
        {
            Text t = target.targetTexts[i] = Build.Label(ts, "Target" + i);
            t.color = i == 0 ? new Color(0.6f, 0.6f, 0.6f) : new Color(1, 0.8f, 0); // [0] 未达成的灰，[1] 达成的黄
            target.targetList[i] = t.transform;
            Image get = Build.Img(t.transform, "Get");
            get.sprite = Build.Spr("gou");
            target.targetGet[i] = get.transform;
            Image star = Build.Img(ss, "Star" + i);
            star.sprite = Build.Spr("star");
            stars.starsTF[i] = star.transform;
            stars.starsParticle[i] = Build.Add<ParticleSystem>(star.transform, "Particle");
            stars.particle_stars[i] = stars.starsParticle[i].transform;
        }
        // Only the back button's GameObject is stored; no listener is added here.
        panel.btnBackObj = Build.Btn(p, "BtnBack").gameObject;
    }

    public static void Win(int chapter, float seconds)
    {
        // Instance is meant to be non-null only during an endless run. Clearing it keeps a win
        // that follows an endless command from still seeing the old run.
        EndLessModeMgr.Instance = null;
        Data.self.selectChapterI = chapter;
        Data.self.passGameUseTime = seconds;
        PanelGameSuccess.OpenPanel();
    }

    public static void Endless(int distance, int waves)
    {
        // A new instance per call means distance and wave count never carry over from an earlier
        // endless command.
        EndLessModeMgr.Instance = new EndLessModeMgr { moveDistance = distance, waveNum = waves };
        PanelGameSuccess.OpenPanel();
    }
}
