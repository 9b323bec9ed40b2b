/*
 * Runs the main level selection screen. Start locks or unlocks levels 2 to 10 from each previous
 * level's third-sublevel flag in PlayerPrefs. A click on a tagged object either loads a level
 * scene, gated on the previous level's completion flag, or opens help. SelectSubLevels stores the
 * chosen level under LevelSelected and then loads the SubLevelsSelect scene; LevelLoader reads
 * that key to build its keys and scene names.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour
{
    /// <summary>
    /// Copy of this object's tag, taken in Start. OnMouseDown switches on it, so each clickable
    /// object's tag decides its action.
    /// </summary>
    private string label;

    private SpriteRenderer[] button;

    public GameObject MainLevelsSelector, background, help;
    bool sublevelOnScreen;
    Transform mainSelectorDefault;
    Vector3 SubLevelsSelectorDefaultPos;

    void Start()
    {
        mainSelectorDefault = MainLevelsSelector.gameObject.transform;
        sublevelOnScreen = false;

        label = this.gameObject.tag;

        // i runs from 1 to 9. Finishing sublevel 3 of level i hides padlock i and enables the
        // button for level i+1, so level4-3completed = 1 unlocks level5on. Every CandadoLock1 to 9
        // and level2on to level10on object must be findable, because GameObject.Find returns null
        // for a missing or inactive object.
        for (int i = 1; i < 10; i++)
        {
            if (PlayerPrefs.GetInt("level" + i + "-3completed") == 1)
            {
                Debug.Log("level" + i + " " + PlayerPrefs.GetInt("level" + i + " completed"));
                GameObject.Find("CandadoLock" + i).GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("level" + (i + 1) + "on").GetComponent<Button>().interactable = true;
            }
            else
            {
                GameObject.Find("CandadoLock" + i).GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("level" + (i + 1) + "on").GetComponent<Button>().interactable = false;
            }
        }
    }

    void Update()
    {
        // Escape is handled only while sublevelOnScreen is true, and the press just clears that
        // flag.
        if (Input.GetKeyDown(KeyCode.Escape) && sublevelOnScreen)
        {

            sublevelOnScreen = false;
        }
    }

    void OnMouseDown()
    {

        // Level n loads only when levelN-1completed is 1; LevelLoader writes that flag once all
        // three sublevels of the previous level are done. Level 1 is always open, and a tag with
        // no matching case does nothing.
        switch (label)
        {

            case "buttonLevel1":
                SceneManager.LoadScene("level1");
                break;

            case "buttonLevel2":
                if (PlayerPrefs.GetInt("level1completed") == 1)
                {
                    SceneManager.LoadScene("level2");
                }
                break;

            case "buttonLevel3":
                if (PlayerPrefs.GetInt("level2completed") == 1)
                {
                    SceneManager.LoadScene("level3");
                }
                break;

            case "buttonLevel4":
                if (PlayerPrefs.GetInt("level3completed") == 1)
                {
                    SceneManager.LoadScene("level4");
                }
                break;

            case "buttonLevel5":
                if (PlayerPrefs.GetInt("level4completed") == 1)
                {
                    SceneManager.LoadScene("level5");
                }
                break;

            case "buttonLevel6":
                if (PlayerPrefs.GetInt("level5completed") == 1)
                {
                    SceneManager.LoadScene("level6");
                }
                break;

            case "buttonLevel7":
                if (PlayerPrefs.GetInt("level6completed") == 1)
                {
                    SceneManager.LoadScene("level7");
                }
                break;

            case "buttonLevel8":
                if (PlayerPrefs.GetInt("level7completed") == 1)
                {
                    SceneManager.LoadScene("level8");
                }
                break;

            case "buttonLevel9":
                if (PlayerPrefs.GetInt("level8completed") == 1)
                {
                    SceneManager.LoadScene("level9");
                }
                break;

            case "buttonLevel10":
                if (PlayerPrefs.GetInt("level9completed") == 1)
                {
                    SceneManager.LoadScene("level10");
                }
                break;

            case "help":
                // Find only sees active objects, so Menu must still be active when this runs.
                GameObject.Find("Menu").SetActive(false);
                help.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// carga la escena de los subniveles
    /// </summary>
    /// <param name="level">nivel seleccionado</param>
    public void SelectSubLevels(int level)
    {
        // LevelSelected is stored before the load because LevelLoader reads it in its Start.
        PlayerPrefs.SetInt("LevelSelected", level);
        new Destroyer().DestroyAll();
        SceneManager.LoadScene("SubLevelsSelect");
    }

    public void LoadSublevel()
    {

    }

}
