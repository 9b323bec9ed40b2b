using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the object named "End", tagged "end". Its Text shows how the level ended, and the
/// tutorial writes its hints there too.
/// </summary>
public class End : MonoBehaviour
{
    /// <summary>
    /// The level is lost: the level timer stops and "You lose" is shown.
    /// </summary>
    public void Lose()
    {
        GameObject.FindGameObjectWithTag("timer").GetComponent<CountDownTimer>().timeIsRunning = false;
        if (Application.systemLanguage == SystemLanguage.Spanish)
            GetComponent<Text>().text = "Perdiste";
        else
            GetComponent<Text>().text = "You lose";
    }
}
