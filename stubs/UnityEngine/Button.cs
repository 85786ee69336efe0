// Stand-in for the Unity engine's UI Button: a click invokes onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
