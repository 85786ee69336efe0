// Stand-in for the Unity engine's UI Text: a label's text and colour.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
}
