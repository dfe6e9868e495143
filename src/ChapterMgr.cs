/*
 * Holds each chapter's goal and star time limits in a fixed table of seven chapters, reached
 * through the static self set in Awake. Each entry sets its target type, the goal amount that type
 * uses, and second thresholds for stars two and three. Star one has conditionNum 0.
 */
using UnityEngine;

public class ChapterMgr : MonoBehaviour
{
    public static ChapterMgr self;

    [System.Serializable]
    public class StarsCondition
    {
        public int conditionNum;
    }

    [System.Serializable]
    public class ChapterContrl
    {
        public ChapterTargetType chapterType;
        public int resuceAnimalModeNums;
        public int resuceAnimalNum;
        public BossEnum bossEnum;
        public int limitTime;
        public int smashCageNum;
        //[0]过关即得，[1][2]在几秒内过关（[2]更紧）
        public StarsCondition[] levelStarsCondition;

        public ChapterContrl(ChapterTargetType type, int star2Time, int star3Time)
        {
            chapterType = type;
            // For the first chapter the three conditions come out as 0, 120 and 90.
            levelStarsCondition = new[] { new StarsCondition(), new StarsCondition { conditionNum = star2Time }, new StarsCondition { conditionNum = star3Time } };
        }
    }

    /// <summary>
    /// Only the field that matches each chapter's type is set. Reach_End and FlyDistance set none.
    /// </summary>
    public ChapterContrl[] chaptersCtrl =
    {
        new ChapterContrl(ChapterTargetType.Resuce_Animal_Mode, 120, 90) { resuceAnimalModeNums = 3 },
        new ChapterContrl(ChapterTargetType.Resuce_Animal, 150, 100) { resuceAnimalNum = 30 },
        new ChapterContrl(ChapterTargetType.Resuce_Boss, 180, 120) { bossEnum = BossEnum.VirusKing },
        new ChapterContrl(ChapterTargetType.Limit_Time, 120, 100) { limitTime = 90 },
        new ChapterContrl(ChapterTargetType.Reach_End, 150, 100),
        new ChapterContrl(ChapterTargetType.FlyDistance, 120, 80),
        new ChapterContrl(ChapterTargetType.SmashCage, 200, 150) { smashCageNum = 5 },
    };

    void Awake()
    {
        self = this;
    }
}
