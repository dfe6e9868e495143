/*
 * Runs the game as a text harness. Start resets the player loop, registers the two scene builders,
 * clears PlayerPrefs, optionally reloads a saved file, and then loads "Init". Run parses one
 * command line and sends it either to PlayerLoop input or to the UIScene settle shortcuts. For
 * every command except show and wait it then advances one frame, and it returns the gold and
 * diamond counts followed by the loop's dump. Any exception a command throws comes back as an
 * error string instead of escaping. BuildInit assembles the "Init" scene: sound manager, intro
 * animators, progress bar, skip button and particle anchors.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// 宿主：扮演引擎的角色。注册场景，加载 "Init"，逐行执行命令并打印画面
public static class Host
{
    // prefs：PlayerPrefs 文件（null 表示全新玩家，测试用）
    public static void Start(string prefs)
    {
        PlayerLoop.Reset();
        SceneManager.Register("Init", BuildInit);
        SceneManager.Register("UIScene", UIScene.Create);
        // DeleteAll runs before LoadFile, so a null or missing prefs path starts from an empty
        // save instead of keeping keys set by an earlier Start in the same process.
        PlayerPrefs.DeleteAll();
        if (prefs != null && File.Exists(prefs)) PlayerPrefs.LoadFile(prefs);
        SceneManager.LoadScene("Init");
    }

    public static string Run(string line)
    {
        // Words are split on spaces with empty entries removed, so "click  A" and "click A" parse
        // the same. A blank line returns an empty string without touching the game.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        try
        {
            // A missing argument, such as "wait" with no number, throws IndexOutOfRangeException,
            // and a malformed number throws FormatException. Both reach the catch below and come
            // back as error text.
            switch (w[0])
            {
                case "wait": PlayerLoop.Wait(F(w[1])); break;
                // When Click or Drag returns false, Run returns an error at once, so no frame is
                // run for that command.
                case "click": if (!PlayerLoop.Click(PlayerLoop.Find(w[1]))) return "error: nothing active at " + w[1]; break;
                case "swipe": if (!PlayerLoop.Drag(PlayerLoop.Find(w[1]), F(w[2]))) return "error: nothing active at " + w[1]; break;
                case "back": PlayerLoop.PressBack(); break;
                case "show": break;
                case "win": UIScene.Win(int.Parse(w[1]), F(w[2])); break;
                case "endless": UIScene.Endless(int.Parse(w[1]), int.Parse(w[2])); break;
                default: return "error: unknown command " + w[0];
            }
            // Every command except show and wait gets one RunFrame here, so the effects of a click
            // or settle shortcut are applied before the dump is taken.
            if (w[0] != "show" && w[0] != "wait") PlayerLoop.RunFrame();
        }
        catch (Exception e)
        {
            return "error: " + line + ": " + e.Message;
        }
        // Diamonds are read by the literal item id 1, the id ItemID.GetPayTypeItemId uses for
        // diamonds. Gold uses ItemID.GOLD, which is 2.
        return "金币 " + LItemManager.Instance.GetItem(ItemID.GOLD).Count + "  钻石 " + LItemManager.Instance.GetItem(1).Count + "\n" + PlayerLoop.Dump();
    }

    /// <summary>
    /// The invariant culture keeps "1.5" parsing the same whatever the machine's locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // "Init"：音效管理器，开场动画 1、2，进度条与粒子，返回（跳过）按钮
    static void BuildInit()
    {
        // The sound manager is built first, with three AudioSource children for music, effects and
        // speech. It also gets the menu music, the two button clips and three settle star clips.
        var sound = Build.Add<SoundEffectMgr>(null, "SoundEffectMgr");
        sound.bgAS = Build.Add<AudioSource>(sound.transform, "Music");
        sound.effectAS = Build.Add<AudioSource>(sound.transform, "Effect");
        sound.speakAS = Build.Add<AudioSource>(sound.transform, "Speak");
        sound.M_BG_Menu = Build.Clip("M_BG_Menu");
        sound.E_Btn_Click = Build.Clip("E_Btn_Click");
        sound.E_Btn_Back = Build.Clip("E_Btn_Back");
        sound.E_Settle_Star = new[] { Build.Clip("E_Settle_Star1"), Build.Clip("E_Settle_Star2"), Build.Clip("E_Settle_Star3") };

        var init = Build.Add<Init>(null, "Init");
        Transform ui = Build.Node(init.transform, "UI").transform;
        ui.gameObject.AddComponent<Canvas>();
        init.animation1 = Build.Add<Animator>(ui, "Animation1");
        init.animation1.defaultState = "kaichang_1";
        init.animation1TF = init.animation1.transform;
        // Animation2 and the Progress node are created with the active flag false, while
        // Animation1 starts active.
        init.animation2 = Build.Add<Animator>(ui, "Animation2", false);
        init.animation2.defaultState = "kaichang_2";
        init.animation2TF = init.animation2.transform;
        init.progress = Build.Node(ui, "Progress", false).transform;
        init.progaressIma = Build.Img(init.progress, "Bar");
        init.ProgressText = Build.Label(init.progress, "Text");
        Button back = Build.Btn(ui, "BtnBack");
        back.onClick.AddListener(init.BtnBack);
        init.btnBack = back.transform;
        init.particle_load = Build.Node(init.transform, "ParticleLoad").transform;
        // The load and end particle anchors sit mirrored at x = -5 and x = 5. The progress
        // particle starts at the load anchor's position.
        init.particle_load.localPosition = new Vector3(-5, -3, 0);
        init.particle_end = Build.Node(init.transform, "ParticleEnd").transform;
        init.particle_end.localPosition = new Vector3(5, -3, 0);
        init.progressparticle = Build.Node(init.transform, "ProgressParticle").transform;
        init.progressparticle.localPosition = new Vector3(-5, -3, 0);
    }
}
