// Stand-in for the Unity engine's Scene: the loaded scene's name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }
}
