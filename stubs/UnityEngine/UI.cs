// A plain stand-in for Unity's UI components: no drawing, only the members that the game's scripts and the example host call.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Transform rectTransform => transform;
    }
}
