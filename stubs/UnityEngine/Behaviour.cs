// Stand-in for the Unity engine's Behaviour: a component that the engine drives.
namespace UnityEngine
{
    public class Behaviour : Component
    {
    }
}
