using UnityEngine;

public class Destroyer
{
    /// <summary>
    /// Destroys every active GameObject, so nothing of the old scene is left to run when the
    /// next one loads.
    /// </summary>
    public void DestroyAll()
    {
        foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
        {
            Object.Destroy(gameObject);
        }
    }
}
