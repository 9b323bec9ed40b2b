using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Welcome : MonoBehaviour {

	private GameObject tap;
	private MainMenu main = new MainMenu();

	// Use this for initialization
	void Start () {

		this.tap = GameObject.Find ("tap");
		// Both settings are switched on at the first launch; a stored choice is kept.
		PlayerPrefs.SetInt ("soundEnabled", PlayerPrefs.GetInt ("soundEnabled", 1));
		PlayerPrefs.SetInt ("fxEnabled", PlayerPrefs.GetInt ("fxEnabled", 1));

		main.InitializeGooglePlayGames();
		main.AuthenticateGooglePlay();
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Application.systemLanguage == SystemLanguage.Spanish) {

			this.tap.GetComponent <Text> ().text = "!Toca Para Jugar!";

		} else {

			this.tap.GetComponent <Text> ().text = "Tap Anywhere To Play!";

		}


		if (Input.touchCount > 0) {
			
			// Only the first touch counts, and the menu opens when it lifts, not on press.
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {

				SceneManager.LoadScene ("MainMenu");

			}
		}
	
	}
}
