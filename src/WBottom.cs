/*
 * Destroys any object entering this trigger unless it is tagged Finish.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WBottom : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	


	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag != "Finish") {

			Destroy (other.gameObject);

		}
	}
}
