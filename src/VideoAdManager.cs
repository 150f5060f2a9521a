/*
 * Shows a Unity Ads video only when one is ready, and otherwise does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class VideoAdManager : MonoBehaviour {

    public void ShowVideoAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
}
