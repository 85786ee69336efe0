// Stand-in for the Unity engine's AudioSource: no sound is made; it only tells whether it plays.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Play(ulong delay)
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
