/*
 * Handles gameplay-screen buttons: hiding the rating panel, opening the store listing for
 * PACKAGE_NAME, and showing a pause object. On start it slows time and requests an interstitial
 * ad.
 */
using UnityEngine;
using UnityEngine.UI;


public class GamePlayScript : MonoBehaviour
{
    public GameObject rateus;

    public static string PACKAGE_NAME = "com.sollatra.offroad.buggy.car.racing";

    public void disable()
    {
        rateus.SetActive(false);
    }

    public void rate()
    {
        string url = "https://play.google.com/store/apps/details?id=" + PACKAGE_NAME + "&hl=en";
        Application.OpenURL(url);
    }
    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt(""));
        // Game time runs at 30 percent speed until something resets timeScale.
        Time.timeScale = 0.3f;
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.hideBanner();

    }

    public void pause(GameObject obj)
    {
        obj.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {


    }
}
