/*
 * Makes this trigger end the round. Any object tagged ammo that enters plays an explosion clip
 * when fxEnabled is 1, is destroyed, and calls Lose on End.
 */
using UnityEngine;

public class ObstacleBehaviour : MonoBehaviour {
    public AudioClip ExplosionClip;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ammo")
        {
            if (PlayerPrefs.GetInt("fxEnabled") == 1)
                AudioSource.PlayClipAtPoint(ExplosionClip, Camera.main.transform.position, 0.6f);
            Destroy(other.gameObject);
            Debug.Log("Barrier");
            GameObject.Find("End").GetComponent<End>().Lose();
        }
    }

}
