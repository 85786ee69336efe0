/*
 * Base for the scene tests: registers the scenes once, and xUnit's new instance for each test
 * resets the static engine, ad, analytics and shared state before it runs.
 */
using UnityEngine;

/// <summary>Each test starts from a fresh state: PlayerPrefs cleared, time scale 1, a new Shared_Data.</summary>
public abstract class SceneTest
{
    static SceneTest()
    {
        Scenes.Register();
    }

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Shared_Data_info.Shared_Data = new Shared_Data_info();
        Host.keys.Clear();
        Host.lastURL = null;
        Host.quit = MoPubAds.bannerShown = false;
        MoPubAds.lastShown = MoPubAds.lastLoaded = null;
        GoogleAnalytics.instance.lastView = null;
    }

    protected static T Find<T>() where T : Object
    {
        // Takes the first component found on an active object and throws if there is none.
        return (T)Object.FindObjectsOfType(typeof(T))[0];
    }

    protected static void Frames(int count, float seconds = 0.1f)
    {
        // Advances count frames, each seconds long; a count of 0 advances nothing.
        for (int i = 0; i < count; i++)
            Host.Frame(seconds);
    }
}
