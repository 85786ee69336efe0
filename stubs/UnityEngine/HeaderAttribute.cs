// Stand-in for the Unity engine's Header attribute (an inspector heading; nothing here reads it).
namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
