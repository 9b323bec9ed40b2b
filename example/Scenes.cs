/*
 * Builds the GameObjects and components of a scene from its name; Program's sceneLoaded handler
 * and EngineTest.Load call Build right after SceneManager.LoadScene has destroyed every live
 * object. Each object joins the live list as it is made, so Find, FindGameObjectWithTag and the
 * next Frame.Run see it at once, and an active object's scripts get Awake, Start and Update from
 * that frame on. A name that matches no branch, such as the tests' "Test", builds nothing. Fields
 * that link one object to another are set here, before any script runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of each scene: the objects that the scene's scripts look up, by the names,
/// tags and components they use. Art, layout and physics are left out.
/// </summary>
public static class Scenes
{
    public static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    public static void Build(string scene)
    {
        if (scene == "Welcome")
        {
            Make("tap").AddComponent<Text>();
            Make("Welcome").AddComponent<Welcome>();
        }
        else if (scene == "MainMenu")
        {
            // The main menu holds the level select screen, with a help button and one button
            // for each level.
            Make("Menu").AddComponent<MainMenu>();
            GameObject help = Make("Help");
            // Find, FindGameObjectWithTag and the frame loop all skip inactive objects, so Help
            // can be reached only through each LevelSelect's help field.
            help.SetActive(false);
            GameObject selector = Make("MainLevelsSelector");
            for (int i = 1; i < 10; i++)
                Make("CandadoLock" + i).AddComponent<MeshRenderer>();
            // Eleven buttons: i = 0 gives HelpButton tagged "help", and i = 3 gives level3on
            // tagged buttonLevel3; every button shares the same selector and help objects.
            for (int i = 0; i < 11; i++)
            {
                GameObject button = i == 0 ? Make("HelpButton", "help") : Make("level" + i + "on", "buttonLevel" + i);
                button.AddComponent<Button>();
                LevelSelect select = button.AddComponent<LevelSelect>();
                select.MainLevelsSelector = selector;
                select.help = help;
            }
        }
        else if (scene == "SubLevelsSelect")
        {
            for (int i = 1; i < 4; i++)
                Make("button" + i).AddComponent<Button>();
            // Thirty objects named with the sublevel first, so SubLevelButton2-1 is sublevel 2 of
            // level 1, the reverse of the order in scene names such as level1-2.
            for (int level = 1; level < 11; level++)
                for (int subLevel = 1; subLevel < 4; subLevel++)
                    Make("SubLevelButton" + subLevel + "-" + level).AddComponent<MeshRenderer>();
            LevelLoader loader = Make("SubLevels").AddComponent<LevelLoader>();
            loader.candado2 = Make("candado2");
            loader.candado2.AddComponent<MeshRenderer>();
            loader.candado3 = Make("candado3");
            loader.candado3.AddComponent<MeshRenderer>();
        }
        else if (scene.StartsWith("level") && scene.Contains("-"))
        {
            // Any name that starts with "level" and holds a dash, such as level1-1, gets these
            // objects; MainCamera is the tag that Camera.main looks for.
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
            // PlayerController runs int.Parse on this text on each ended touch, so it must hold a
            // number; 3 is the starting count.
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
            // Instantiate copies this object as "Ammo(Clone)", with the same tag and components,
            // and that is the name Program and LevelTests look up.
            GameObject ammo = Make("Ammo", "ammo");
            ammo.AddComponent<SphereCollider>();
            GameObject cannon = Make("Cannon");
            cannon.AddComponent<PlayerController>().ammo = ammo;
            Make("Tutorial").AddComponent<OnFirstRun>().cannon = cannon;
        }
    }
}
