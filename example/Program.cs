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
        SceneManager.sceneLoaded += scene =>
        {
            loads++;
            Scenes.Build(scene.name);
        };
        SceneManager.LoadScene("Welcome");
        Run();
        Input.AddTouch(TouchPhase.Ended);
        Run();

        // MainMenu holds the level select screen, whose button for level 1 opens its sublevels.
        Run();
        GameObject.Find("level1on").GetComponent<LevelSelect>().SelectSubLevels(1);
        Run();
        GameObject.Find("SubLevels").GetComponent<LevelLoader>().LoadLevel("1");

        // The first-run tutorial waits for a tap, then runs on its timers and loads the level again.
        Run();
        Input.AddTouch(TouchPhase.Ended);
        int level = loads;
        for (int frame = 0; frame < 60 && loads == level; frame++)
            Run(0.5f);

        // Without the tutorial: one shot, which hits an obstacle, and the level is lost.
        Run();
        Input.AddTouch(TouchPhase.Ended);
        Run();
        GameObject.Find("Obstacle").SendMessage("OnTriggerEnter", GameObject.Find("Ammo(Clone)").GetComponent<Collider>());
        Run();
    }

    /// <summary>Runs a frame, printing each text that it changed.</summary>
    private static void Run(float deltaTime = 0.1f)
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
