// Stand-in for the Unity engine's SceneManager: loads go to the Host.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name)
        {
            Host.pending = name;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.scene };
        }
    }
}
