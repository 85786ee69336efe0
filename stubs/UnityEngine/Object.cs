// Stand-in for the Unity engine's Object: the base of what the engine owns; false once destroyed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>The components of that type on active objects, in an array of that element type.</summary>
        public static Object[] FindObjectsOfType(System.Type type)
        {
            List<Component> found = Host.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
            Object[] array = (Object[])System.Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++)
                array[i] = found[i];
            return array;
        }
    }
}
