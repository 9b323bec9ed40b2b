// Stand-in for Unity's UI components: they hold what the game's scripts show and set, and
// draw nothing. Not Unity itself; only the members the game, the example and the tests use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
