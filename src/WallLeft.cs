using UnityEngine;

public class WallLeft : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider other){



		float angle = other.gameObject.transform.eulerAngles.z;

		// Negating z mirrors the tilt, e.g. 30 becomes 330; x and y reset to zero.
		other.gameObject.transform.eulerAngles = new Vector3 (0, 0, -angle);


	}
}
