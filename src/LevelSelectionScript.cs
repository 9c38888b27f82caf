/*
 * Drives a level picker that shows one level button at a time and gates each level by saved
 * progress. Awake reads three PlayerPrefs counters, Levels, RewardedVideo and Locked, into fields.
 * ActivatebyIndex compares the shown index against them to make that level playable, unlockable by
 * a rewarded ad, or locked. Right and Left wrap through the levels, Next loads the scene for the
 * shown level, and a completed rewarded ad raises all three counters by one, moving the unlocked
 * range forward.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour
{
    public Button[] Levels;
    public Button[] RewardedVideo;
    public Image[] LockedImage;

    public GameObject[] ButtonParents;
    public Text[] Timer;
    public Button Right;
    public Button Left;

    public Button Back;
    public Button Next;

    public Sprite[] Normal;
    public Sprite[] Pressed;

    /// <summary>
    /// Index of the level currently shown; Next loads Scenes at this index.
    /// </summary>
    private int _count;
    public string[] Scenes;

    private int _rewardedVideo;
    private int _locked;
    private int _level;

    void Awake()
    {
        // Fresh defaults are 0, 1 and 2: level 0 is playable, level 1 is offered for a rewarded
        // ad, and level 2 onward is locked.
        if (!PlayerPrefs.HasKey("Levels"))
        {
            PlayerPrefs.SetInt("Levels", 0);
            PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("Levels"), 0);
        }
        if (!PlayerPrefs.HasKey("RewardedVideo"))
        {
            PlayerPrefs.SetInt("RewardedVideo", 1);
        }
        if (!PlayerPrefs.HasKey("Locked"))
        {
            PlayerPrefs.SetInt("Locked", 2);
        }

        _level = PlayerPrefs.GetInt("Levels");
        _locked = PlayerPrefs.GetInt("Locked");
        _rewardedVideo = PlayerPrefs.GetInt("RewardedVideo");

        // A rewarded ad is loaded up front only once the ad plugin reports initialization.
        if (PluginsInitialization.isPluginInitialized)
            ConsoliAds.Instance.LoadRewarded(2);

        if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
        {
        }
    }

    void OnEnable()
    {
        Right.onClick.AddListener(NextFunction);
        Left.onClick.AddListener(PreviousFunction);

        // The picker opens on the furthest unlocked level.
        _count = _level;
        ActivatebyIndex(_level);

        Next.onClick.AddListener(LoadLoading);
        Back.onClick.AddListener(BacktoMainMenu);

        for (int i = 0; i < Timer.Length; i++)
        {
            // Each Timer entry shows the value saved under Level plus its index.
            PrintTime(Timer[i], PlayerPrefs.GetFloat("Level" + i.ToString()));
        }
       
        for (int i =0; i< RewardedVideo.Length; i++)
        {
            RewardedVideo[i].onClick.AddListener(WatchRewardedVideo);
        }
        RegisterRewardCallBack();
    }
    void Start()
    {
        if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
    }

    void RegisterRewardCallBack()
    {
        // Subscribed in OnEnable and removed in OnDisable, so a completed ad rewards only while
        // this screen is active.
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
    }
    void OnDisable()
    {
        // The listeners OnEnable adds go with it, so enabling again does not add them twice.
        Right.onClick.RemoveListener(NextFunction);
        Left.onClick.RemoveListener(PreviousFunction);
        Next.onClick.RemoveListener(LoadLoading);
        Back.onClick.RemoveListener(BacktoMainMenu);
        for (int i = 0; i < RewardedVideo.Length; i++)
        {
            RewardedVideo[i].onClick.RemoveListener(WatchRewardedVideo);
        }
        UnRegisterRewardCallBack();
    }
    void UnRegisterRewardCallBack()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }
    void onRewardedVideoCompleted()
    {
        // isRewarded is cleared when an ad is requested and set here, so one ad grants at most one
        // unlock even if completion is reported twice.
        if (!PluginsInitialization.isRewarded)
        {
            RewardedVideoSuccessful();
            PluginsInitialization.isRewarded = true;
        }
    }

    void BacktoMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    void NextFunction()
    {
        _count++;
        // Wraps forward: with 12 levels, index 11 plus one becomes 0.
        _count = _count > Levels.Length - 1 ? 0 : _count;
        ActivatebyIndex(_count);
    }
    void PreviousFunction()
    {
        _count--;
        // Wraps backward: index 0 minus one becomes the last index.
        _count = _count < 0 ? Levels.Length - 1 : _count;
        ActivatebyIndex(_count);
    }

    void ActivatebyIndex(int _index)
    {
        if (Levels == null)
        {
            return;
        }

        if (_index>11)
        {
            _index = 11;
        }

        for (int i = 0; i < Levels.Length; i++)
        {
            if (_index == i)
            {
                ButtonParents[i].SetActive(true);

                // Any unlocked level, up to the furthest one: play is enabled and neither the video
                // nor the lock overlay shows.
                if (_index <= (_rewardedVideo - 1) && (_index <= (_locked - 2)))
                {
                    this.Next.interactable = true;
                   
                    this.RewardedVideo[_index].gameObject.SetActive(false);
                    this.LockedImage[_index].gameObject.SetActive(false);
                    _count = _index;
                }
                // With the defaults (RewardedVideo 1, Locked 2), index 0 passes both tests above,
                // index 1 equals RewardedVideo and shows the video button, and index 2 meets
                // Locked and shows the lock.
                if (_index == _rewardedVideo)
                {
                    this.Next.interactable = false;

                    this.RewardedVideo[_index].gameObject.SetActive(true);
                    this.LockedImage[_index].gameObject.SetActive(false);
                }
                if (_index >= _locked)
                {
                    this.Next.interactable = false;
                    this.RewardedVideo[_index].gameObject.SetActive(false);
                    this.LockedImage[_index].gameObject.SetActive(true);
                }
            }
            else
            {
                ButtonParents[i].SetActive(false);
            }
            Debug.Log("Levels: " + _level);
            Debug.Log("RewardedVideo: " + _rewardedVideo);
            Debug.Log("Locked: " + _locked);
        }
    }
    public void LoadLoading()
    {
        // GameManager.Level receives the chosen index before the scene at Scenes[_count] loads.
        GameManager.Level = _count;
        SceneManager.LoadScene(Scenes[_count]);
    }

    void PrintTime(Text _text, float _time)
    {
        // Rounds to whole seconds first: 125.4 becomes 125, shown as 02 : 05.
        int Minutes = Mathf.RoundToInt(_time) / 60;
        _text.text = Minutes.ToString("00") + " : " + (Mathf.RoundToInt(_time) % 60).ToString("00");
    }

    void WatchRewardedVideo()
    {
        // The ad is shown only if the plugin is ready, but isRewarded is cleared either way, so
        // the next completion can grant a reward.
        if (PluginsInitialization.isPluginInitialized)
            ConsoliAds.Instance.ShowRewardedVideo(2);
        if (PluginsInitialization.isRewarded)
            PluginsInitialization.isRewarded = false;
    }

    void RewardedVideoSuccessful()
    {
        // All three counters rise together, so after one ad from the defaults they read 1, 2 and
        // 3, and level 1 becomes playable.
        PlayerPrefs.SetInt("Levels", PlayerPrefs.GetInt("Levels")+1);
        PlayerPrefs.SetInt("RewardedVideo", PlayerPrefs.GetInt("RewardedVideo") + 1);
        PlayerPrefs.SetInt("Locked", PlayerPrefs.GetInt("Locked") + 1);

        // The view jumps to the newly unlocked level.
        _level = _count = PlayerPrefs.GetInt("Levels");
        _locked = PlayerPrefs.GetInt("Locked");
        _rewardedVideo = PlayerPrefs.GetInt("RewardedVideo");
        
        ActivatebyIndex(_count);
    }

    void DeletePlayerPrefs()
    {
        // Clears every saved key; the next Awake writes the defaults back.
        PlayerPrefs.DeleteAll();
    }
}
