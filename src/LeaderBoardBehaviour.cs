/*
 * Runs the leaderboard scene. When the device language is Spanish it relabels two UI texts. Escape
 * returns to the MainMenu scene. Two public handlers open the platform leaderboard and
 * achievements screens through Unity's Social API.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.SceneManagement;
public class LeaderBoardBehaviour : MonoBehaviour
{
    public Text achievementsText, leaderboardText;
    // Use this for initialization
    void Start()
    {
        if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            achievementsText.text = "LOGROS";
            leaderboardText.text = "MARCADORES";
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainMenu");
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainMenu");
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    public void ShowLeaderboard()
    {
        Score mScore = new Score();
        // This runs before the leaderboard UI is opened.
        mScore.AddTotalScoreToLeaderBoard();
        Social.ShowLeaderboardUI();
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }
}
