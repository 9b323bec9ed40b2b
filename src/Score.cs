using UnityEngine;

public class Score
{
    /// <summary>
    /// Adds up the sublevel scores saved on the phone, "level<L>-<S>score" for levels 1 to 10
    /// and sublevels 1 to 3, and reports the total to the leaderboard.
    /// </summary>
    public void AddTotalScoreToLeaderBoard()
    {
        long total = 0;
        for (int level = 1; level < 11; level++)
        {
            for (int subLevel = 1; subLevel < 4; subLevel++)
            {
                total += PlayerPrefs.GetInt("level" + level + "-" + subLevel + "score");
            }
        }
        Social.ReportScore(total, GooglePlayConstants.leaderboard_score, (bool success) =>
        {
        });
    }
}
