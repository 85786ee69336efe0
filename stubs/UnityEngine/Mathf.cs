// Stand-in for the Unity engine's Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        /// <summary>From a to b by t, with t held within 0..1.</summary>
        public static float Lerp(float a, float b, float t)
        {
            t = t < 0f ? 0f : t > 1f ? 1f : t;
            return a + (b - a) * t;
        }
    }
}
