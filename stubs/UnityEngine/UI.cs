// Stand-in for the Unity engine (not the engine itself): the UI components the scripts use. Nothing
// is drawn; the player program's show command prints them.
namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Component { }
}
