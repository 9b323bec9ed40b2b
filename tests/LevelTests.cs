using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
    private static void PlayLevel()
    {
        PlayerPrefs.SetInt("firstRun", 1);
        BuildLevel();
        Frame.Run(0.1f);
    }

    private static int Shots()
    {
        return Object.FindObjectsOfType<GameObject>().Count(o => o.name == "Ammo(Clone)");
    }

    [Fact]
    public void AmmoEnteringAnObstacleLosesTheLevelAndOthersPass()
    {
        PlayLevel();
        ObstacleBehaviour obstacle = Make("Obstacle").AddComponent<ObstacleBehaviour>();
        obstacle.ExplosionClip = new AudioClip { name = "Explosion" };
        GameObject other = Make("Rock");
        obstacle.gameObject.SendMessage("OnTriggerEnter", other.AddComponent<SphereCollider>());
        Assert.Same(other, GameObject.Find("Rock"));
        Assert.Equal("", EndText());

        GameObject ammo = Make("Shell", "ammo");
        Assert.DoesNotContain("Explosion", Log(() => obstacle.gameObject.SendMessage("OnTriggerEnter", ammo.AddComponent<SphereCollider>())));
        Assert.Null(GameObject.Find("Shell"));
        Assert.Equal("You lose", EndText());
        Assert.False(Timer().timeIsRunning);

        PlayerPrefs.SetInt("fxEnabled", 1);
        Application.systemLanguage = SystemLanguage.Spanish;
        ammo = Make("Shell", "ammo");
        Assert.Contains("Explosion", Log(() => obstacle.gameObject.SendMessage("OnTriggerEnter", ammo.AddComponent<SphereCollider>())));
        Assert.Equal("Perdiste", EndText());
    }

    [Fact]
    public void WallsMirrorTheTiltAndTheBottomKeepsOnlyTheTarget()
    {
        GameObject left = Make("WallLeft");
        left.AddComponent<WallLeft>();
        GameObject right = Make("WallRight");
        right.AddComponent<WallRight>();
        GameObject ammo = Make("Ammo", "ammo");
        Collider collider = ammo.AddComponent<SphereCollider>();
        ammo.transform.eulerAngles = new Vector3(10, 20, 30);
        left.SendMessage("OnTriggerEnter", collider);
        Assert.Equal(new Vector3(0, 0, 330), ammo.transform.eulerAngles);
        right.SendMessage("OnTriggerEnter", collider);
        Assert.Equal(new Vector3(0, 0, 30), ammo.transform.eulerAngles);

        GameObject bottom = Make("Bottom");
        bottom.AddComponent<WBottom>();
        GameObject target = Make("Target", "Finish");
        bottom.SendMessage("OnTriggerEnter", target.AddComponent<BoxCollider>());
        bottom.SendMessage("OnTriggerEnter", collider);
        Assert.Same(target, GameObject.Find("Target"));
        Assert.Null(GameObject.Find("Ammo"));
    }

    [Fact]
    public void TimerCountsDownWhileRunningAndLosesTheLevelAtZero()
    {
        PlayLevel();
        CountDownTimer timer = Timer();
        Assert.True(timer.timeIsRunning);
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
        Input.AddTouch(TouchPhase.Began);
        Frame.Run(0.1f);
        Assert.Equal(0, Shots());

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
            BuildLevel();
            Frame.Run(0.1f);
            Assert.True(GameObject.Find("Cannon").GetComponent<PlayerController>().freeShoot);
            Assert.False(GameObject.Find("Finish").GetComponent<BoxCollider>().enabled);
            Assert.False(Timer().timeIsRunning);

            List<string> texts = new List<string> { EndText() };
            Tap();
            Assert.Equal(1, Shots());
            for (int frame = 0; frame < 60 && PlayerPrefs.GetInt("firstRun") == 0; frame++)
            {
                Frame.Run(0.5f);
                if (GameObject.Find("End") != null && EndText() != texts.Last())
                    texts.Add(EndText());
            }
            Assert.Equal(language == SystemLanguage.Spanish ? spanish : english, texts);
            Assert.Equal("level1-1", SceneName());
            Assert.Equal(1, PlayerPrefs.GetInt("firstRun"));
        }

        BuildLevel();
        Frame.Run(0.1f);
        Assert.Null(GameObject.Find("Fader"));
        Assert.Null(GameObject.Find("HandHolder"));
        Assert.True(Timer().timeIsRunning);
        Assert.Equal("", EndText());
    }
}
