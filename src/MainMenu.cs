using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class MainMenu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Order matters: the platform must be activated before Authenticate so that
        // Social.localUser goes through Google Play Games.
        InitializeGooglePlayGames();
        AuthenticateGooglePlay();

        UpdateAchievements();
    }

    // Update is called once per frame
    void Update()
    {
        // On the main menu, Escape or back quits the app instead of going to another scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print("quit");
            Application.Quit();
        }
    }

    public void AuthenticateGooglePlay()
    {
        // The sign-in result is not used; the callback is empty.
        Social.localUser.Authenticate((bool success) =>
        {
        });
    }

    /// <summary>
    /// Conecta el convere con play services
    /// </summary>
    public void InitializeGooglePlayGames()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
                                                .Build();
        // Activate the Google Play Games platform
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate makes PlayGamesPlatform the active Social platform, so the Social calls in this
        // class go to Google Play Games.
        PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// Carga la opción settings
    /// </summary>
    public void LoadSettings()
    {
        Debug.Log("settings");
        SceneManager.LoadScene("Settings");
    }

    /// <summary>
    /// Carga la opción de ver los puntajes guardados localmente
    /// </summary>
    public void LoadScore()
    {
        Debug.Log("score");
        SceneManager.LoadScene("Score");
    }

    /// <summary>
    /// Carga la opción ver al leaderboard
    /// </summary>
    public void LoadLeaderboard()
    {
        Debug.Log("score");
        SceneManager.LoadScene("LeaderBoard");
    }

    /// <summary>
    /// Carga la opción de ayuda
    /// </summary>
    public void LoadHelp()
    {
        Debug.Log("score");
        SceneManager.LoadScene("Help");
    }

    /// <summary>
    /// muestra el leaderboard
    /// </summary>
    public void ShowLeaderboard()
    {
        Score mScore = new Score();
        mScore.AddTotalScoreToLeaderBoard();
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// muestra los achievements
    /// </summary>
    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    /// <summary>
    /// Se encarga de actualizar el estado de los logros
    /// </summary>
    private void UpdateAchievements()
    {
        // Each achievement mirrors a completion check: progress is 100 (percent) when it passes
        // and 0 otherwise. This is reported again every time the main menu starts.
        Utils mUtils = new Utils();

        if (mUtils.CheckLevelCompleted("3-3"))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100, (bool success) =>
            {
            });
        }
        else
        {

            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 0, (bool success) =>
            {
            });
        }

        if (mUtils.CheckLevelCompleted("6-3"))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100, (bool success) =>
            {
            });
        }
        else
        {

            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 0, (bool success) =>
            {
            });
        }

        if (mUtils.CheckLevelCompleted("8-3"))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100, (bool success) =>
            {
            });
        }
        else
        {

            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 0, (bool success) =>
            {
            });
        }

        // Passing "10-3" reports two achievements at once, and failing it reports both as 0.
        if (mUtils.CheckLevelCompleted("10-3"))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100, (bool success) =>
            {
            });
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100, (bool success) =>
            {
            });
        }
        else
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 0, (bool success) =>
            {
            });
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 0, (bool success) =>
            {
            });
        }
    }
}
