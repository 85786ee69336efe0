// Stand-in for the Unity engine's TextMesh: text shown in the 3D world.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
