/*
 * Tests the level scene's scripts by loading level1-1 through EngineTest.Load, running frames,
 * tapping, and calling OnTriggerEnter through SendMessage. They then check the texts, the timer,
 * the shots fired and the saved firstRun. Each test starts from EngineTest's empty scene with the
 * settings cleared, so a key such as fxEnabled reads as 0 unless the test sets it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
    /// <summary>A level whose tutorial is done.</summary>
    private static void PlayLevel()
    {
        // With firstRun set to 1 the tutorial is skipped; the last test shows that the level then
        // starts with its timer running and no hint.
        PlayerPrefs.SetInt("firstRun", 1);
        Load("level1-1");
    }

    private static int Shots()
    {
        // Instantiate names each clone after its original with "(Clone)" added, and only active
        // live objects are counted.
        return Object.FindObjectsOfType<GameObject>().Count(o => o.name == "Ammo(Clone)");
    }

    private static string Enter(GameObject zone, GameObject other)
    {
        // OnTriggerEnter takes a Collider, so the other object is given one to pass; the text
        // logged during the call is returned.
        return Log(() => zone.SendMessage("OnTriggerEnter", other.AddComponent<SphereCollider>()));
    }

    [Fact]
    public void AmmoEnteringAnObstacleLosesTheLevelAndOthersPass()
    {
        PlayLevel();
        GameObject obstacle = GameObject.Find("Obstacle");
        GameObject rock = Scenes.Make("Rock");
        Enter(obstacle, rock);
        Assert.Same(rock, GameObject.Find("Rock"));
        Assert.Equal("", EndText());

        // With fxEnabled unset, and so read as 0, no explosion is logged, yet the ammo is still
        // destroyed and the level is lost.
        Assert.DoesNotContain("Explosion", Enter(obstacle, Scenes.Make("Shell", "ammo")));
        Assert.Null(GameObject.Find("Shell"));
        Assert.Equal("You lose", EndText());
        Assert.False(Timer().timeIsRunning);

        PlayerPrefs.SetInt("fxEnabled", 1);
        Application.systemLanguage = SystemLanguage.Spanish;
        Assert.Contains("Explosion", Enter(obstacle, Scenes.Make("Shell", "ammo")));
        Assert.Equal("Perdiste", EndText());
    }

    [Fact]
    public void WallsMirrorTheTiltAndTheBottomKeepsOnlyTheTarget()
    {
        GameObject left = Scenes.Make("WallLeft");
        left.AddComponent<WallLeft>();
        GameObject right = Scenes.Make("WallRight");
        right.AddComponent<WallRight>();
        GameObject shell = Scenes.Make("Shell", "ammo");
        // The test expects x and y to be cleared and z to be mirrored: 30 becomes 330 at the left
        // wall and 30 again at the right; Wrap stores -30 as 330.
        shell.transform.eulerAngles = new Vector3(10, 20, 30);
        Enter(left, shell);
        Assert.Equal(new Vector3(0, 0, 330), shell.transform.eulerAngles);
        Enter(right, shell);
        Assert.Equal(new Vector3(0, 0, 30), shell.transform.eulerAngles);

        GameObject bottom = Scenes.Make("Bottom");
        bottom.AddComponent<WBottom>();
        GameObject target = Scenes.Make("Target", "Finish");
        Enter(bottom, target);
        Enter(bottom, shell);
        Assert.Same(target, GameObject.Find("Target"));
        Assert.Null(GameObject.Find("Shell"));
    }

    [Fact]
    public void TimerCountsDownWhileRunningAndLosesTheLevelAtZero()
    {
        PlayLevel();
        CountDownTimer timer = Timer();
        Assert.True(timer.timeIsRunning);
        // Trace: 2 - 0.5 = 1.5, shown as "1" because only whole seconds are shown; while stopped,
        // 1.5 stays; once running again, 1.5 - 2 falls below 0, is clamped to 0 and the level is
        // lost.
        timer.time = 2;
        Frame.Run(0.5f);
        Assert.Equal("1", timer.GetComponent<Text>().text);
        Assert.Equal("", EndText());

        timer.timeIsRunning = false;
        Frame.Run(0.5f);
        Assert.Equal(1.5f, timer.time);

        timer.timeIsRunning = true;
        Frame.Run(2);
        Assert.Equal("0", timer.GetComponent<Text>().text);
        Assert.False(timer.timeIsRunning);
        Assert.Equal("You lose", EndText());
    }

    [Fact]
    public void CannonFiresOneAmmoATapWhileBulletsLast()
    {
        PlayLevel();
        Text bullets = GameObject.Find("Bullets").GetComponent<Text>();
        bullets.text = "1";
        // Only an ended touch fires, so a began touch leaves no shot.
        Input.AddTouch(TouchPhase.Began);
        Frame.Run(0.1f);
        Assert.Equal(0, Shots());

        // With one bullet, the first tap fires and leaves 0, and the next tap fires nothing;
        // freeShoot then fires without changing the count.
        Tap();
        Assert.Equal(1, Shots());
        Assert.Equal("ammo", GameObject.Find("Ammo(Clone)").tag);
        Assert.Equal("0", bullets.text);
        Tap();
        Assert.Equal(1, Shots());

        GameObject.Find("Cannon").GetComponent<PlayerController>().freeShoot = true;
        Tap();
        Assert.Equal(2, Shots());
        Assert.Equal("0", bullets.text);
    }

    [Fact]
    public void TutorialLeadsThroughItsPhasesToTheLevel()
    {
        string[] english = { "Tap to shoot", "Amount of bullets", "Shoot to get more time", "This is the target", "Shoot it quickly" };
        string[] spanish = { "Toca para disparar", "Cantidad de balas", "Destruye para\nmás tiempo", "Este es el objetivo", "Destrúyelo rápido" };
        foreach (SystemLanguage language in new[] { SystemLanguage.English, SystemLanguage.Spanish })
        {
            PlayerPrefs.SetInt("firstRun", 0);
            Application.systemLanguage = language;
            Load("level1-1");
            Assert.True(GameObject.Find("Cannon").GetComponent<PlayerController>().freeShoot);
            Assert.False(GameObject.Find("Target").GetComponent<BoxCollider>().enabled);
            Assert.False(Timer().timeIsRunning);

            List<string> texts = new List<string> { EndText() };
            Tap();
            Assert.Equal(1, Shots());
            // Runs up to 60 half-second frames, stopping once the tutorial saves firstRun as 1;
            // End is checked for null before it is read, and each new hint is recorded once.
            for (int frame = 0; frame < 60 && PlayerPrefs.GetInt("firstRun") == 0; frame++)
            {
                Frame.Run(0.5f);
                if (GameObject.Find("End") != null && EndText() != texts.Last())
                    texts.Add(EndText());
            }
            Assert.Equal(language == SystemLanguage.Spanish ? spanish : english, texts);
            Assert.Equal(1, PlayerPrefs.GetInt("firstRun"));
            Assert.Null(GameObject.Find("End"));
            Assert.Equal("level1-1", SceneName());
        }

        // Build makes Fader and HandHolder, yet with firstRun at 1 neither is found after the
        // first frame.
        Load("level1-1");
        Assert.Null(GameObject.Find("Fader"));
        Assert.Null(GameObject.Find("HandHolder"));
        Assert.True(Timer().timeIsRunning);
        Assert.Equal("", EndText());
    }
}
