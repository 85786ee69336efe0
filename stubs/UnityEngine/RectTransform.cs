// Stand-in for the Unity engine's RectTransform: a UI element's transform.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
