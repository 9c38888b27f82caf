/*
 * Runs the level-selection screen from two PlayerPrefs counters. "Locked" is how many levels show
 * as unlocked, and "RewardedVideo" is the index of the one rewarded-video button shown. Awake
 * seeds defaults and reads them, and Start wires the buttons and applies both to the UI. The same
 * keys are also raised when GamePlayUIManager records a first clear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

[Serializable]
public class VideoNotAvailable
{
    public Button OkButton;
}
[Serializable]
public class LevelSelection
{
    public Button Back;
    public Button[] RewardedVideoButtons;
    public Image[] LockedLevelButtons;
    public Button[] LevelButtons;
}

public class LevelSelectionUIManager : MonoBehaviour
{
    public GameObject[] UIPanels;
    public VideoNotAvailable VNAvailable;
    public LevelSelection LSelection;

    private int _rewardedVideo;
    private int _lockedLevel;

    private void Awake()
    {
        // The defaults for a first run are 2 unlocked levels, with the video button at index 1.
        if (!PlayerPrefs.HasKey("RewardedVideo"))
        {
            PlayerPrefs.SetInt("RewardedVideo", 1);
        }
        if (!PlayerPrefs.HasKey("Locked"))
        {
            PlayerPrefs.SetInt("Locked", 2);
        }
        Debug.Log("Awake Calling");
        _rewardedVideo = PlayerPrefs.GetInt("RewardedVideo");
        _lockedLevel = PlayerPrefs.GetInt("Locked");

    }

    void Start()
    {
        AddListenerRewardedVideo();
        VNAvailable.OkButton.onClick.AddListener(VideoNotAvailableOk);
        LSelection.Back.onClick.AddListener(BacktoMainMenu);
        SetLockedImageByIndex(_lockedLevel);
        SetRewardedVideobyIndex(_rewardedVideo);
    }
    private void BacktoMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    private void AddListenerRewardedVideo()
    {
        for (int i = 0; i < LSelection.RewardedVideoButtons.Length; i++)
        {
            LSelection.RewardedVideoButtons[i].onClick.AddListener(ShowRewardedVideo);
        }
    }

    private void ActivatebyIndex(int _index)
    {
        for (int i = 0; i < UIPanels.Length; i++)
        {
            if (_index == i)
            {
                UIPanels[i].SetActive(true);
            }
            else
            {
                UIPanels[i].SetActive(false);
            }
        }
    }

    private void ShowRewardedVideo()
    {

        // Panel 1 returns to panel 0 through VideoNotAvailableOk.
        ActivatebyIndex(1);

    }

    private void VideoNotAvailableOk()
    {
        ActivatebyIndex(0);
    }

    /// <summary>
    /// Each successful video unlocks one more level and moves the video button one slot along,
    /// saving both before refreshing the UI.
    /// </summary>
    public void RewardedVideoSuccessful()
    {

        _rewardedVideo++;
        _lockedLevel++;
        PlayerPrefs.SetInt("RewardedVideo", _rewardedVideo);
        PlayerPrefs.SetInt("Locked", _lockedLevel);
        SetLockedImageByIndex(_lockedLevel);
        SetRewardedVideobyIndex(_rewardedVideo);
    }

    private void SetRewardedVideobyIndex(int _index)
    {
        // Below 10 only the button at that index stays active. From 10 on, every video button is
        // hidden.
        if (_index < 10)
        {
            for (int i = 0; i < LSelection.RewardedVideoButtons.Length; i++)
            {
                if (_index == i)
                {
                    LSelection.RewardedVideoButtons[i].gameObject.SetActive(true);
                }
                else
                {
                    LSelection.RewardedVideoButtons[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < LSelection.RewardedVideoButtons.Length; i++)
            {
                LSelection.RewardedVideoButtons[i].gameObject.SetActive(false);
            }
        }
    }

    private void SetLockedImageByIndex(int _index)
    {
        for (int i = 0; i < LSelection.LockedLevelButtons.Length; i++)
        {
            // Lock images before the count are hidden. With "Locked" at 2, images 0 and 1 are
            // hidden and the rest stay visible.
            if (i < _index)
            {
                LSelection.LockedLevelButtons[i].gameObject.SetActive(false);
            }
            else
            {
                LSelection.LockedLevelButtons[i].gameObject.SetActive(true);
            }
        }
    }
}
