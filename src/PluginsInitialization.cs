using UnityEngine;

/// <summary>
/// Sits in the first scene and holds the flags the other scripts read: whether the ad plug-in is
/// ready, whether ads were removed, and whether the last rewarded video has already paid out.
/// </summary>
public class PluginsInitialization : MonoBehaviour
{
    public static bool isPluginInitialized;
    public static bool isRemoveAds;
    public static bool isRewarded;

    private void Awake()
    {
        if (ConsoliAds.Instance)
        {
            isPluginInitialized = true;
        }
    }
}
