using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with no saved settings, and builds the objects that the
/// scripts under test look up.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        Application.systemLanguage = SystemLanguage.English;
        Application.hasQuit = false;
    }

    protected static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    /// <summary>What the scripts log while the action runs.</summary>
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static void Tap()
    {
        Input.AddTouch(TouchPhase.Ended);
        Frame.Run(0.1f);
    }

    protected static string SceneName()
    {
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>The objects of a level that its scripts and the tutorial look up.</summary>
    protected static void BuildLevel()
    {
        Make("Main Camera", "MainCamera").AddComponent<Camera>();
        Make("Fader");
        Make("HandHolder").AddComponent<Animator>();
        Make("Hand").AddComponent<Animator>();
        Make("Crosshair").AddComponent<SpriteRenderer>();
        foreach (string tag in new[] { "Finish", "bonusTime", "bc", "bs" })
        {
            GameObject item = Make(tag, tag);
            item.AddComponent<Animator>();
            item.AddComponent<BoxCollider>();
            item.AddComponent<SphereCollider>();
        }
        Make("Bullets", "bullets").AddComponent<Text>().text = "3";
        GameObject timer = Make("Timer", "timer");
        timer.AddComponent<Text>();
        timer.AddComponent<CountDownTimer>().time = 10;
        GameObject end = Make("End", "end");
        end.AddComponent<Text>();
        end.AddComponent<End>();
        GameObject ammo = Make("Ammo", "ammo");
        ammo.AddComponent<SphereCollider>();
        GameObject cannon = Make("Cannon");
        cannon.AddComponent<PlayerController>().ammo = ammo;
        Make("Tutorial").AddComponent<OnFirstRun>().cannon = cannon;
    }

    protected static string EndText()
    {
        return GameObject.Find("End").GetComponent<Text>().text;
    }

    protected static CountDownTimer Timer()
    {
        return GameObject.Find("Timer").GetComponent<CountDownTimer>();
    }
}
