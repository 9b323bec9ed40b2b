using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with no saved settings; the objects that the scripts
/// look up are built as the example's host builds them.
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

    /// <summary>Loads the scene as the host does, building its objects, and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Scenes.Build(scene);
        Frame.Run(0.1f);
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

    protected static string EndText()
    {
        return GameObject.Find("End").GetComponent<Text>().text;
    }

    protected static CountDownTimer Timer()
    {
        return GameObject.Find("Timer").GetComponent<CountDownTimer>();
    }
}
