// The host's part of the game, which Unity plays on the phone: for each scene that loads it
// builds the objects that the scene's scripts look up, runs frames, and plays a first-time
// player's way from the Welcome screen to a lost level, printing the texts shown.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
    private static int loads;

    public static void Main()
    {
        SceneManager.sceneLoaded += scene => Build(scene.name);
        SceneManager.LoadScene("Welcome");
        Run(1);
        Input.AddTouch(TouchPhase.Ended);
        Run(1);

        // MainMenu holds the level select screen, whose button for level 1 opens its sublevels.
        Run(1);
        GameObject.Find("level1on").GetComponent<LevelSelect>().SelectSubLevels(1);
        Run(1);
        GameObject.Find("SubLevels").GetComponent<LevelLoader>().LoadLevel("1");

        // The first-run tutorial waits for a tap, then runs on its timers and loads the level again.
        Run(1);
        Input.AddTouch(TouchPhase.Ended);
        int level = loads;
        for (int frame = 0; frame < 60 && loads == level; frame++)
            Run(1, 0.5f);

        // Without the tutorial: one shot, which hits an obstacle, and the level is lost.
        Run(1);
        Input.AddTouch(TouchPhase.Ended);
        Run(1);
        GameObject.Find("Obstacle").SendMessage("OnTriggerEnter", GameObject.Find("Ammo(Clone)").GetComponent<Collider>());
        Run(1);
    }

    /// <summary>Runs frames, printing each text that a frame changed.</summary>
    private static void Run(int frames, float deltaTime = 0.1f)
    {
        for (int i = 0; i < frames; i++)
        {
            Frame.Run(deltaTime);
            foreach (Text text in Object.FindObjectsOfType<Text>())
                if (!shown.TryGetValue(text, out string before) || before != text.text)
                {
                    shown[text] = text.text;
                    Debug.Log("[shown] " + text.gameObject.name + ": \"" + text.text + "\"");
                }
        }
    }

    private static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    private static void Build(string scene)
    {
        loads++;
        if (scene == "Welcome")
        {
            Make("tap").AddComponent<Text>();
            Make("Welcome").AddComponent<Welcome>();
        }
        else if (scene == "MainMenu")
        {
            Make("Menu").AddComponent<MainMenu>();
            Make("Help");
            for (int i = 1; i < 10; i++)
                Make("CandadoLock" + i).AddComponent<MeshRenderer>();
            for (int i = 2; i < 11; i++)
                Make("level" + i + "on").AddComponent<Button>();
            GameObject level1 = Make("level1on", "buttonLevel1");
            level1.AddComponent<Button>();
            level1.AddComponent<LevelSelect>().MainLevelsSelector = Make("MainLevelsSelector");
        }
        else if (scene == "SubLevelsSelect")
        {
            for (int i = 1; i < 4; i++)
                Make("button" + i).AddComponent<Button>();
            for (int level = 1; level < 11; level++)
                for (int subLevel = 1; subLevel < 4; subLevel++)
                    Make("SubLevelButton" + subLevel + "-" + level).AddComponent<MeshRenderer>();
            LevelLoader loader = Make("SubLevels").AddComponent<LevelLoader>();
            loader.candado2 = Make("candado2");
            loader.candado2.AddComponent<MeshRenderer>();
            loader.candado3 = Make("candado3");
            loader.candado3.AddComponent<MeshRenderer>();
        }
        else if (scene == "level1-1")
        {
            Make("Main Camera", "MainCamera").AddComponent<Camera>();
            Make("Fader");
            Make("HandHolder").AddComponent<Animator>();
            Make("Hand").AddComponent<Animator>();
            Make("Crosshair").AddComponent<SpriteRenderer>();
            GameObject target = Make("Target", "Finish");
            target.AddComponent<Animator>();
            target.AddComponent<BoxCollider>();
            GameObject bonus = Make("TimeBonus", "bonusTime");
            bonus.AddComponent<Animator>();
            bonus.AddComponent<SphereCollider>();
            GameObject bc = Make("BoxObstacle", "bc");
            bc.AddComponent<Animator>();
            bc.AddComponent<BoxCollider>();
            Make("SphereObstacle", "bs").AddComponent<SphereCollider>();
            Make("Bullets", "bullets").AddComponent<Text>().text = "3";
            GameObject timer = Make("Timer", "timer");
            timer.AddComponent<Text>();
            timer.AddComponent<CountDownTimer>().time = 10;
            GameObject end = Make("End", "end");
            end.AddComponent<Text>();
            end.AddComponent<End>();
            GameObject obstacle = Make("Obstacle");
            obstacle.AddComponent<BoxCollider>();
            obstacle.AddComponent<ObstacleBehaviour>().ExplosionClip = new AudioClip { name = "Explosion" };
            GameObject ammo = Make("Ammo", "ammo");
            ammo.AddComponent<SphereCollider>();
            GameObject cannon = Make("Cannon");
            cannon.AddComponent<PlayerController>().ammo = ammo;
            Make("Tutorial").AddComponent<OnFirstRun>().cannon = cannon;
        }
    }
}
