// Stand-in for the Unity engine's plain types and components (vectors, renderers, colliders,
// animator, camera, audio): they hold the state the game's scripts set and read, and draw,
// collide or play nothing. Not Unity itself; only the members the game, the example and the
// tests use.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    /// <summary>A rotation, kept as its Euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public Quaternion(Vector3 eulerAngles)
        {
            this.eulerAngles = eulerAngles;
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public enum SystemLanguage { English, Spanish }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider { }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Debug.Log("Animator " + gameObject.name + ": trigger " + name);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Debug.Log("Playing " + clip?.name + " at " + position + ", volume " + volume);
        }
    }
}
