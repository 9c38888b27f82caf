// Stand-in of the ConsoliAds ad SDK, not the SDK: it shows no ads. It says in the log what it would
// show, keeps which rewarded videos are loaded, and completes a shown video on the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public static event Action onRewardedVideoAdCompletedEvent;

    public string RateUsAddress;
    public string MoreFunAddress;

    private readonly HashSet<int> _loaded = new HashSet<int>();

    /// <summary>
    /// The first instance stays for the whole session, through scene loads.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void LoadRewarded(int placement)
    {
        _loaded.Add(placement);
    }

    public bool IsRewardedVideoAvailable(int placement)
    {
        return _loaded.Contains(placement);
    }

    /// <summary>
    /// Plays a loaded video once; it has to be loaded again before it can play again.
    /// </summary>
    public void ShowRewardedVideo(int placement)
    {
        if (_loaded.Remove(placement))
        {
            Debug.Log("[ad] rewarded video " + placement);
            StartCoroutine(CompleteVideo());
        }
        else
        {
            Debug.Log("[ad] no rewarded video loaded for " + placement);
        }
    }

    private IEnumerator CompleteVideo()
    {
        yield return null;
        Debug.Log("[ad] rewarded video completed");
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    public void ShowInterstitial(int placement)
    {
        Debug.Log("[ad] interstitial " + placement);
    }

    public void ShowBanner(int placement)
    {
        Debug.Log("[ad] banner " + placement);
    }

    public void HideBanner()
    {
        Debug.Log("[ad] banner hidden");
    }

    public string RateUsURL()
    {
        return RateUsAddress;
    }

    public string MoreFunURL()
    {
        return MoreFunAddress;
    }
}
