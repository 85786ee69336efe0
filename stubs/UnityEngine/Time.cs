// Stand-in for the Unity engine's Time: the global time scale and the scaled length of this frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }
}
