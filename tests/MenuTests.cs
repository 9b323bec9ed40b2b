/*
 * Exercises the game's menu flow through scene-level tests: the welcome screen, main menu,
 * leaderboard, level and sublevel selection, and the loading screen. Each test seeds PlayerPrefs,
 * loads or builds a scene through the EngineTest helpers, drives frames or input, then checks the
 * active scene name, UI text, lock visuals and what reached PlayGamesPlatform.Instance.
 * PlayerPrefs is the shared state: completion and score keys drive locks, achievements and the
 * leaderboard total, and LevelSelected, written by level select, is read by the sublevel screen.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void WelcomeKeepsAStoredSoundChoiceSignsInAndOpensTheMenuWhenATouchEnds()
    {
        // A stored sound choice of 0 must survive loading Welcome, while fxEnabled, never set
        // here, reads back as 1.
        PlayerPrefs.SetInt("soundEnabled", 0);
        Load("Welcome");
        Text tap = GameObject.Find("tap").GetComponent<Text>();
        Assert.Equal("Tap Anywhere To Play!", tap.text);
        Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled"));
        Assert.Equal(1, PlayerPrefs.GetInt("fxEnabled"));
        Assert.True(Social.localUser.authenticated);

        // Switching the language and beginning a touch relabels the prompt in Spanish but leaves
        // the scene on Welcome; only the completed tap moves on to MainMenu.
        Application.systemLanguage = SystemLanguage.Spanish;
        Input.AddTouch(TouchPhase.Began);
        Frame.Run(0.1f);
        Assert.Equal("!Toca Para Jugar!", tap.text);
        Assert.Equal("Welcome", SceneName());

        Tap();
        Assert.Equal("MainMenu", SceneName());
    }

    [Fact]
    public void MainMenuReportsTheAchievementsOfTheCompletedLevels()
    {
        // Four completion keys are set, yet ID_2 stays at 0, so level6-2 alone unlocks none of the
        // five checked achievements.
        PlayerPrefs.SetInt("level3-3completed", 1);
        PlayerPrefs.SetInt("level8-3completed", 1);
        PlayerPrefs.SetInt("level10-3completed", 1);
        PlayerPrefs.SetInt("level6-2completed", 1);
        Load("MainMenu");
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_1"]);
        Assert.Equal(0, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_2"]);
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_3"]);
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_4"]);
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_5"]);

        // Clearing only level10-3completed and reloading drops both ID_4 and ID_5 to 0, so both
        // depend on that key.
        PlayerPrefs.SetInt("level10-3completed", 0);
        Load("MainMenu");
        Assert.Equal(0, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_4"]);
        Assert.Equal(0, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_5"]);
    }

    [Fact]
    public void MainMenuOpensEachScreenAndEscapeQuits()
    {
        // Each load call switches scenes directly on a MainMenu built with new, without loading
        // the menu scene first.
        MainMenu menu = new MainMenu();
        menu.LoadSettings();
        Assert.Equal("Settings", SceneName());
        menu.LoadScore();
        Assert.Equal("Score", SceneName());
        menu.LoadLeaderboard();
        Assert.Equal("LeaderBoard", SceneName());
        menu.LoadHelp();
        Assert.Equal("Help", SceneName());

        Load("MainMenu");
        Assert.False(Application.hasQuit);
        // Escape on the loaded menu is what sets Application.hasQuit, which the assertion above
        // shows was false before.
        Input.SetKeyDown(KeyCode.Escape);
        Frame.Run(0.1f);
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void LeaderboardReportsTheTotalScoreAndShowsTheServiceScreens()
    {
        // The platform is initialized through MainMenu before the board is used, and the report is
        // read back from PlayGamesPlatform.Instance.scores.
        new MainMenu().InitializeGooglePlayGames();
        PlayerPrefs.SetInt("level1-1score", 120);
        PlayerPrefs.SetInt("level4-2score", 30);
        PlayerPrefs.SetInt("level10-3score", 7);
        LeaderBoardBehaviour board = new LeaderBoardBehaviour();

        Assert.Contains("leaderboard UI", Log(board.ShowLeaderboard));
        // The reported total sums every score key across levels and sublevels: 120 + 30 + 7 = 157.
        Assert.Equal(157, PlayGamesPlatform.Instance.scores[GooglePlayConstants.leaderboard_score]);
        Assert.Contains("achievements UI", Log(board.ShowAchievements));
    }

    [Fact]
    public void LeaderboardLabelsAreSpanishOnlyInSpanishAndEscapeGoesBack()
    {
        foreach (SystemLanguage language in new[] { SystemLanguage.English, SystemLanguage.Spanish })
        {
            // Fresh objects are built for each language, and the labels start in English, so after
            // one frame only the Spanish pass should change them.
            Application.systemLanguage = language;
            LeaderBoardBehaviour board = Scenes.Make("LeaderBoard").AddComponent<LeaderBoardBehaviour>();
            board.achievementsText = Scenes.Make("Achievements").AddComponent<Text>();
            board.leaderboardText = Scenes.Make("Leaderboards").AddComponent<Text>();
            board.achievementsText.text = "ACHIEVEMENTS";
            board.leaderboardText.text = "LEADERBOARDS";
            Frame.Run(0.1f);
            bool spanish = language == SystemLanguage.Spanish;
            Assert.Equal(spanish ? "LOGROS" : "ACHIEVEMENTS", board.achievementsText.text);
            Assert.Equal(spanish ? "MARCADORES" : "LEADERBOARDS", board.leaderboardText.text);
        }

        Input.SetKeyDown(KeyCode.Escape);
        Frame.Run(0.1f);
        Assert.Equal("MainMenu", SceneName());
    }

    [Fact]
    public void LevelSelectLocksEachLevelUntilThePreviousOneIsDone()
    {
        // Completing sublevel 1-3 unlocks level 2, but level2-2completed does not unlock level 3.
        PlayerPrefs.SetInt("level1-3completed", 1);
        PlayerPrefs.SetInt("level2-2completed", 1);
        Load("MainMenu");
        Assert.False(GameObject.Find("CandadoLock1").GetComponent<MeshRenderer>().enabled);
        Assert.True(GameObject.Find("level2on").GetComponent<Button>().interactable);
        Assert.True(GameObject.Find("CandadoLock2").GetComponent<MeshRenderer>().enabled);
        Assert.False(GameObject.Find("level3on").GetComponent<Button>().interactable);

        GameObject.Find("level3on").SendMessage("OnMouseDown");
        Assert.Equal("MainMenu", SceneName());
        // Clicking the locked level3 button keeps the menu open; level 3 opens only once the
        // level-wide key level2completed is set, not a sublevel key.
        PlayerPrefs.SetInt("level2completed", 1);
        GameObject.Find("level3on").SendMessage("OnMouseDown");
        Assert.Equal("level3", SceneName());
    }

    [Fact]
    public void LevelSelectShowsHelpAndOpensTheSublevelsOfALevel()
    {
        Load("MainMenu");
        GameObject menu = GameObject.Find("Menu");
        GameObject help = GameObject.Find("HelpButton").GetComponent<LevelSelect>().help;
        Assert.False(help.activeSelf);
        GameObject.Find("HelpButton").SendMessage("OnMouseDown");
        Assert.False(menu.activeSelf);
        Assert.True(help.activeSelf);

        // SelectSubLevels stores the level number in LevelSelected, which the sublevel screen
        // reads to decide what to show.
        GameObject.Find("level4on").GetComponent<LevelSelect>().SelectSubLevels(4);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelSelected"));
        Assert.Equal("SubLevelsSelect", SceneName());
    }

    /// <summary>
    /// Reports whether the named object's MeshRenderer is enabled, which is how lock and label
    /// visibility is checked.
    /// </summary>
    private static bool Shown(string name)
    {
        return GameObject.Find(name).GetComponent<MeshRenderer>().enabled;
    }

    [Fact]
    public void SublevelSelectOpensEachSublevelAfterThePreviousOne()
    {
        PlayerPrefs.SetInt("LevelSelected", 10);
        Load("SubLevelsSelect");
        Assert.False(GameObject.Find("button2").GetComponent<Button>().interactable);
        Assert.False(GameObject.Find("button3").GetComponent<Button>().interactable);
        Assert.True(Shown("candado2") && Shown("candado3"));
        Assert.True(Shown("SubLevelButton1-10") && Shown("SubLevelButton3-10"));
        // Only labels of the selected level (10) are shown, so buttons for level 9 or level 1 stay
        // hidden.
        Assert.False(Shown("SubLevelButton1-9") || Shown("SubLevelButton2-1"));

        PlayerPrefs.SetInt("level10-1completed", 1);
        Load("SubLevelsSelect");
        Assert.True(GameObject.Find("button2").GetComponent<Button>().interactable);
        Assert.False(Shown("candado2"));
        Assert.True(Shown("candado3"));

        PlayerPrefs.SetInt("level10-2completed", 1);
        Load("SubLevelsSelect");
        Assert.True(GameObject.Find("button3").GetComponent<Button>().interactable);
        // Two of three sublevels done still leaves level10completed at 0; it turns 1 only after
        // level10-3 is completed and the screen reloads.
        Assert.Equal(0, PlayerPrefs.GetInt("level10completed"));

        PlayerPrefs.SetInt("level10-3completed", 1);
        Load("SubLevelsSelect");
        Assert.Equal(1, PlayerPrefs.GetInt("level10completed"));
        // LoadLevel combines its sublevel argument with LevelSelected, so "3" with level 10 opens
        // level10-3.
        GameObject.Find("SubLevels").GetComponent<LevelLoader>().LoadLevel("3");
        Assert.Equal("level10-3", SceneName());
    }

    [Fact]
    public void LoadingOpensTheSceneNamedInSceneToLoad()
    {
        // The loading screen opens whatever scene name is stored under SceneToLoad after a frame
        // runs.
        PlayerPrefs.SetString("SceneToLoad", "level2-1");
        Scenes.Make("Loading").AddComponent<LoadingBehaviour>();
        Frame.Run(0.1f);
        Assert.Equal("level2-1", SceneName());
    }
}
