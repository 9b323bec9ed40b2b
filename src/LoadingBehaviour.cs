/*
 * Starts an asynchronous load of the scene whose name PlayerPrefs holds under SceneToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingBehaviour : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		LoadSceneAsync (PlayerPrefs.GetString ("SceneToLoad"));
	}
	
	public void LoadSceneAsync(string scene)
	{
		SceneManager.LoadSceneAsync (scene);
	}
}
