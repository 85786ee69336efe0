// Stand-in for the Unity engine's WaitForSeconds: a coroutine waits that long in scaled time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
