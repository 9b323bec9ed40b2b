using UnityEngine;

public class Destroyer
{
    /// <summary>
    /// Destroys every live GameObject, so nothing of the old scene is left when the next one
    /// loads.
    /// </summary>
    public void DestroyAll()
    {
        foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
        {
            Object.Destroy(gameObject);
        }
    }
}
