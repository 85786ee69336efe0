// Stand-in for the Unity engine's Tooltip attribute (an inspector hint; nothing here reads it).
namespace UnityEngine
{
    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
