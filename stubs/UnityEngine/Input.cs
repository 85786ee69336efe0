// Stand-in for the Unity engine's Input: a key is down while the Host holds it.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKey(string name)
        {
            return Host.keys.Contains(name);
        }
    }
}
