using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level timer, on the object tagged "timer". It counts down while timeIsRunning and shows
/// the whole seconds left on its Text; at 0 the level is lost.
/// </summary>
public class CountDownTimer : MonoBehaviour
{
    public float time;
    public bool timeIsRunning;

    // Use this for initialization
    void Start()
    {
        // Every Awake runs before any Start, so this runs after OnFirstRun.Awake has stopped the
        // timer; while the tutorial runs, its Update keeps the timer stopped.
        timeIsRunning = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (timeIsRunning)
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                time = 0;
                timeIsRunning = false;
                GameObject.Find("End").GetComponent<End>().Lose();
            }
            GetComponent<Text>().text = ((int)time).ToString();
        }
    }
}
