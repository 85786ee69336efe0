// Stand-in for the Unity engine's UI Image: its colour and fill amount, held within 0..1.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = value < 0f ? 0f : value > 1f ? 1f : value; }
        }
    }
}
