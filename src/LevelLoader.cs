/*
 * Runs the sublevel selection screen for the main level stored under LevelSelected in PlayerPrefs.
 * Start finds the three sublevel buttons and locks or unlocks buttons 2 and 3 from the saved
 * sublevel flags. It then collects ten icons per button and shows only the selected level's icon.
 * If all three sublevels are flagged, it writes the level-wide completion flag. LoadLevel combines
 * the stored level with the button's argument to pick the scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{

    public GameObject candado2, candado3;
    /// <summary>
    /// Holds three arrays of ten icon objects, one array per sublevel button, indexed by main level
    /// minus one and filled in Start.
    /// </summary>
    GameObject[] buttonList, buttonIcons1, buttonIcons2, buttonIcons3;
    GameObject button1, button2, button3;
    // Use this for initialization
    void Start()
    {
        buttonList = new GameObject[3];

        button1 = GameObject.Find("button1");
        button2 = GameObject.Find("button2");
        button3 = GameObject.Find("button3");

        // This must run after the three lookups above, since it reads button2 and button3.
        LevelButtonLock();

        print(candado2.name + "  " + candado3.name);

        buttonIcons1 = new GameObject[10];
        buttonIcons2 = new GameObject[10];
        buttonIcons3 = new GameObject[10];
        try
        {
            // i runs from 1 to 10. Names use i but slots use i - 1, so SubLevelButton2-4 is stored
            // in buttonIcons2[3].
            for (int i = 1; i < 11; i++)
            {
                buttonIcons1.SetValue(GameObject.Find("SubLevelButton1-" + i), i - 1);
                buttonIcons2.SetValue(GameObject.Find("SubLevelButton2-" + i), i - 1);
                buttonIcons3.SetValue(GameObject.Find("SubLevelButton3-" + i), i - 1);


                Debug.Log(buttonIcons1.Length + "    " + buttonIcons2.Length + "    " + buttonIcons2.Length);
            }
        }
        catch (Exception e)
        {
            print(e);
        }

        // Needs the arrays filled above, because every slot gets GetComponent called on it.
        ChangeButtonsIcon();

        // Runs when all three sublevels of the selected level are done. With LevelSelected 3 the
        // key written is level3completed, which LevelSelect's OnMouseDown checks before loading
        // level4.
        if (CheckLevelCompleted())
        {
            Debug.Log("level" + PlayerPrefs.GetInt("LevelSelected") + " completed: " + PlayerPrefs.GetInt("level" + PlayerPrefs.GetInt("LevelSelected") + "completed"));
            PlayerPrefs.SetInt("level" + PlayerPrefs.GetInt("LevelSelected") + "completed", 1);
        }
    }

    /// <summary>
    /// Carga las escenas normales 1-1, 1-2, 1-3...
    /// </summary>
    /// <param name="levelNumber"></param>
    public void LoadLevel(string levelNumber)
    {
        new Destroyer().DestroyAll();
        // The scene name joins the selected level and the argument, so LevelSelected 2 with "3"
        // loads level2-3. Destroyer runs first.
        SceneManager.LoadScene("level" + PlayerPrefs.GetInt("LevelSelected") + "-" + levelNumber);
    }

    /// <summary>
    /// Sublevel k+1 unlocks only when sublevel k of the selected level is flagged 1. An unset key
    /// reads as 0, so the button stays non-interactable and its padlock mesh is shown. Button 1 is
    /// never touched here.
    /// </summary>
    private void LevelButtonLock()
    {
        if (PlayerPrefs.GetInt("level" + PlayerPrefs.GetInt("LevelSelected") + "-1completed") == 1)
        {
            button2.GetComponent<Button>().interactable = true;
            candado2.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            button2.GetComponent<Button>().interactable = false;
            candado2.GetComponent<MeshRenderer>().enabled = true;
        }
        if (PlayerPrefs.GetInt("level" + PlayerPrefs.GetInt("LevelSelected") + "-2completed") == 1)
        {
            button3.GetComponent<Button>().interactable = true;
            candado3.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            print("aaaaaaaaaaaaaaaaaaaaaaaaaaa");
            button3.GetComponent<Button>().interactable = false;
            candado3.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Checks keys levelN-1completed through levelN-3completed. The first one equal to 0, including
    /// an unset key, returns false. Any nonzero value counts as done.
    /// </summary>
    private bool CheckLevelCompleted()
    {
        for (int i = 0; i < 3; i++)
        {
            if (PlayerPrefs.GetInt("level" + PlayerPrefs.GetInt("LevelSelected") + "-" + (i + 1) + "completed") == 0)
            {
                return false;
            }
        }
        return true;
    }
    private void ChangeButtonsIcon()
    {
        // On each of the three buttons, only the icon for the selected level is shown and the
        // other nine are hidden. A value outside 1 to 10 hides all thirty.
        int level = PlayerPrefs.GetInt("LevelSelected");

        for (int i = 1; i < 11; i++)
        {
            if (level == i)
            {
                buttonIcons1[i - 1].GetComponent<MeshRenderer>().enabled = true;
                buttonIcons2[i - 1].GetComponent<MeshRenderer>().enabled = true;
                buttonIcons3[i - 1].GetComponent<MeshRenderer>().enabled = true;
            }
            else
            {
                buttonIcons1[i - 1].GetComponent<MeshRenderer>().enabled = false;
                buttonIcons2[i - 1].GetComponent<MeshRenderer>().enabled = false;
                buttonIcons3[i - 1].GetComponent<MeshRenderer>().enabled = false;
            }
        }

    }
}
