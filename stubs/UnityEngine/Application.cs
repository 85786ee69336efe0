// Stand-in for the Unity engine's Application: level loads go to the Host; a URL or quit prints one line
// and is recorded on the Host.
namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel
        {
            get { return Host.scenes.IndexOf(Host.scene); }
        }

        public static void LoadLevel(string name)
        {
            Host.pending = name;
        }

        public static void LoadLevel(int index)
        {
            Host.pending = Host.scenes[index];
        }

        public static void LoadLevelAsync(string name)
        {
            Host.pending = name;
        }

        public static void OpenURL(string url)
        {
            Host.lastURL = url;
            System.Console.WriteLine("[open] " + url);
        }

        public static void Quit()
        {
            Host.quit = true;
            System.Console.WriteLine("[quit]");
        }
    }
}
