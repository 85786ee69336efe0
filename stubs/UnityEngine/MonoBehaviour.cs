// Stand-in for the Unity engine's MonoBehaviour: a script whose Awake, OnEnable, OnDisable, Start and
// Update the Host calls by name, and which runs coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Run(this, routine);
        }
    }
}
