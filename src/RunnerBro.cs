/*
 * Holds Google Play Games achievement and leaderboard ids as string constants, and each name's
 * prefix tells which kind it is. Every name has a matching eAchievementType entry. The order here
 * differs from that enum, so pairing the two must go by name, not by position.
 */
using UnityEngine;

public static class RunnerBro
{
    public const string achievement_master_ranger =         "YOUR_ACHIEVEMENT_ID_MASTER_RANGER";
    public const string achievement_3_chapter_clear =       "YOUR_ACHIEVEMENT_ID_3_CHAPTER_CLEAR";
    /// <summary>
    /// This is one of the two leaderboard ids; leaderboard_best_score is the other, and it pairs by
    /// name with eAchievementType.BestScore.
    /// </summary>
    public const string leaderboard_total_score =           "YOUR_LEADERBOARD_ID_TOTAL_SCORE";
    public const string achievement_combo_master =          "YOUR_ACHIEVEMENT_ID_COMBO_MASTER";
    public const string achievement_artifact_master =       "YOUR_ACHIEVEMENT_ID_ARTIFACT_MASTER";
    public const string achievement_buff_controller =       "YOUR_ACHIEVEMENT_ID_BUFF_CONTROLLER";
    public const string achievement_2_chapter_clear =       "YOUR_ACHIEVEMENT_ID_2_CHAPTER_CLEAR";
    public const string achievement_collector =             "YOUR_ACHIEVEMENT_ID_COLLECTOR";
    public const string achievement_first_running =         "YOUR_ACHIEVEMENT_ID_FIRST_RUNNING";
    public const string achievement_1_chapter_clear =       "YOUR_ACHIEVEMENT_ID_1_CHAPTER_CLEAR";
    public const string leaderboard_best_score =            "YOUR_LEADERBOARD_ID_BEST_SCORE";
    public const string achievement_tutorial =              "YOUR_ACHIEVEMENT_ID_TUTORIAL";
    public const string achievement_5_chapter_clear =       "YOUR_ACHIEVEMENT_ID_5_CHAPTER_CLEAR";
    public const string achievement_jumper =                "YOUR_ACHIEVEMENT_ID_JUMPER";
    public const string achievement_4_chapter_clear =       "YOUR_ACHIEVEMENT_ID_4_CHAPTER_CLEAR";
}
