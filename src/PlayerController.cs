using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the cannon. When a touch ends, a copy of the ammo prefab is fired from the cannon.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public GameObject ammo;
    // With freeShoot on, as in the tutorial, shots don't use bullets.
    public bool freeShoot;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            if (freeShoot)
            {
                Shoot();
                return;
            }
            // Each shot takes one from the count on the "bullets" Text; at 0 nothing is fired.
            Text bullets = GameObject.FindGameObjectWithTag("bullets").GetComponent<Text>();
            int left = int.Parse(bullets.text);
            if (left > 0)
            {
                bullets.text = (left - 1).ToString();
                Shoot();
            }
        }
    }

    private void Shoot()
    {
        Instantiate(ammo, transform.position, transform.rotation);
    }
}
