// Stand-in for the Unity engine's HideInInspector attribute (nothing here reads it).
namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
    }
}
