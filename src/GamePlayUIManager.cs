/*
 * Runs the in-level UI: it wires each panel's buttons in Awake, shows one entry of UIPanels at a
 * time through ActivatebyIndex, runs the level countdown, types out the objective and records
 * results in PlayerPrefs. LevelManager starts a level with SetObjective, which freezes time and
 * types the text until Ok resumes play, and then SetTimer, whose one-second coroutine counts down
 * and opens the rewarded-video offer at zero. A completed rewarded video, reported by a static
 * ConsoliAds event subscribed in OnEnable, grants 90 more seconds. Dismissing the offer ends the
 * level as timed out.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayUIManager : MonoBehaviour
{
    public GameObject[] UIPanels;
    public Gameplay GPlay;
    public Objective OGame;
    public Pause PGame;
    public RateUs RUs;
    public LevelComplete LComplete;
    public LevelsComplete LsComplete;
    public LevelFailed LFailed;
    public TimesUp TsUp;
    public RewardedVideo RVs;

    public string[] LevelLoadingNames;
    public UnityEvent LevelCompleteEvent, LevelFailedEvent, PauseGameEvent, ResumeGameEvent, ResetInput;

    /// <summary>
    /// _timer holds the seconds left on the countdown shown in GPlay.Timer. _gameplayTimer counts
    /// up on the same ticks and becomes the level's recorded time.
    /// </summary>
    private int _timer;
    private int _gameplayTimer;
    /// <summary>
    /// These hold the typewriter state for the objective: the text typed so far, the index of the
    /// next character of _objective (characters, not words), and the full objective.
    /// </summary>
    private string _tempString;
    private int _wordCount;
    private string _objective;

    private void Awake()
    {
       GPlay.Pause.onClick.AddListener(PauseGame);

        LComplete.Home.onClick.AddListener(BacktoHome);
        LComplete.Next.onClick.AddListener(NextLevel);
        LComplete.Restart.onClick.AddListener(RestartLevelFunction);
        LComplete.RateUs.onClick.AddListener(RateUsFunction);

        LFailed.Home.onClick.AddListener(BacktoHome);
        LFailed.Restart.onClick.AddListener(RestartLevelFunction);
        LFailed.RateUs.onClick.AddListener(RateUsFunction);

        LsComplete.Home.onClick.AddListener(BacktoHome);
        LsComplete.RateUs.onClick.AddListener(RateUsFunction);

        PGame.Home.onClick.AddListener(BacktoHome);
        PGame.Restart.onClick.AddListener(RestartLevelFunction);
        PGame.Resume.onClick.AddListener(ResumeGame);

        TsUp.Home.onClick.AddListener(BacktoHome);
        TsUp.RateUs.onClick.AddListener(RateUsFunction);
        TsUp.Restart.onClick.AddListener(RestartLevelFunction);

        OGame.Ok.onClick.AddListener(OkClicked);

        RUs.Dislike.onClick.AddListener(DislikeGame);
        RUs.Like.onClick.AddListener(LikeGame);

        RVs.Dismiss.onClick.AddListener(DismissRewardedVideo);
        RVs.WatchVideo.onClick.AddListener(WatchRewardedVideo);


        // Only the presence of the "RemoveAds" key matters here. Its stored value is never read.
        if (PlayerPrefs.HasKey("RemoveAds"))
        {
            LComplete.RemoveAds.gameObject.SetActive(false);
            LFailed.RemoveAds.gameObject.SetActive(false);
            TsUp.RemoveAds.gameObject.SetActive(false);
        }

        Camera.main.GetComponent<EVP.VehicleCameraController>().enabled = false;
        // Invoke finds the method by its string name, so renaming ReEnableCam silently stops the
        // camera from being re-enabled.
        Invoke("ReEnableCam", 0.1f);

        if (PluginsInitialization.isPluginInitialized)
        {
            // Slot 5 is the same one WatchRewardedVideo checks and shows, so an ad can be ready by
            // the time the offer appears.
            ConsoliAds.Instance.LoadRewarded(5);

        }
    }

    private void ReEnableCam()
    {
        Camera.main.GetComponent<EVP.VehicleCameraController>().enabled = true;
    }

    private void OnEnable()
    {
        // Pairs with the unsubscribe in OnDisable, so the static event never calls into a disabled
        // manager.
        RegisterRewardCallBack();
    }

    private void DislikeGame()
    {
        // Nothing is stored on a dislike, so the rate panel can appear again at a later qualifying
        // level.
        LevelComplete();
    }

    private void LikeGame()
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        }

        // Write to preferene that user have liked it.         
        PlayerPrefs.SetInt("Likeit", 1);
        LevelComplete();
    }

    /// <summary>
    /// Does the same as the "RemoveAds" branch in Awake, for when ads are removed while the level
    /// is running.
    /// </summary>
    public void RemoveAdsFunction()
    {
        LComplete.RemoveAds.gameObject.SetActive(false);
        LFailed.RemoveAds.gameObject.SetActive(false);
        TsUp.RemoveAds.gameObject.SetActive(false);
    }

    private void BacktoHome()
    {
        SceneManager.LoadScene("MainMenu");
    }

    private void RateUsFunction()
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        }
    }

    private void RestartLevelFunction()
    {
        // LevelLoadingNames needs a scene name for every value GameManager.Level can reach, or the
        // lookup throws.
        SceneManager.LoadScene(LevelLoadingNames[GameManager.Level]);

    }

    /// <summary>
    /// Exactly one panel ends up active. An index outside the array hides every panel.
    /// </summary>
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

    private void OkClicked()
    {
        // This resumes the time frozen by SetObjective. The countdown waits in scaled time, so it
        // does not run down while the objective is shown.
        Time.timeScale = 1;
        ActivatebyIndex(0);
    }

    /// <summary>
    /// The time is formatted as two-digit minutes and seconds, for example 125 gives "02 : 05".
    /// Minutes are not capped, so 6000 gives "100 : 00".
    /// </summary>
    private void PrintTime(Text _text, int _time)
    {
        string _minute = (_time / 60).ToString("00");
        string _seconds = (_time % 60).ToString("00");
        _text.text = _minute + " : " + _seconds;
    }

    /// <summary>
    /// Each pass decrements and prints at once, then waits one scaled second and starts a new pass.
    /// Starting from 3, it shows 2, 1 and 0, and the pass after 0 opens the rewarded-video panel.
    /// </summary>
    private System.Collections.IEnumerator GameTimer()
    {
        _timer--;
        _gameplayTimer++;
        PrintTime(GPlay.Timer, _timer);
        yield return new WaitForSeconds(1);
        if (_timer < 1)
        {
            StopCoroutine(GameTimer());
            RewardedVideoPanel();
        }
        else
        {
            StartCoroutine(GameTimer());
        }
    }

    private void RateUsClose()
    {
    }

    private void MoreAppsFunction()
    {

        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());

    }

    private void PauseGame()
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            if (!PluginsInitialization.isRemoveAds)
            {
                ConsoliAds.Instance.ShowInterstitial(4);

            }
        }
        // With time frozen, the countdown's WaitForSeconds stops until ResumeGame restores the
        // time scale.
        Time.timeScale = 0;
        ActivatebyIndex(2);
        PauseGameEvent.Invoke();
    }

    private void ResumeGame()
    {
        Time.timeScale = 1;
        ActivatebyIndex(0);
        ResumeGameEvent.Invoke();
    }

    /// <summary>
    /// Shows panel 3, shows an interstitial unless ads are removed, raises LevelCompleteEvent and
    /// then stores the result.
    /// </summary>
    private void LevelComplete()
    {
        ActivatebyIndex(3);
        if (PluginsInitialization.isPluginInitialized)
        {
            if (!PluginsInitialization.isRemoveAds)
            {
                ConsoliAds.Instance.ShowInterstitial(5);

            }
        }
        LevelCompleteEvent.Invoke();
        PrintTime(LComplete.BestTime, _gameplayTimer);

        // PlayerPrefs.GetFloat returns 0 for a missing key, so 0 means the level was never
        // cleared. A stored 45 with a new 30 is replaced by 30. A first clear fails the first test
        // and takes the else branch.
        if (PlayerPrefs.GetFloat("Level" + GameManager.Level) > _gameplayTimer)
        {
            PlayerPrefs.SetFloat("Level" + GameManager.Level, _gameplayTimer);
        }
        else if (PlayerPrefs.GetFloat("Level" + GameManager.Level) == 0)
        {
            PlayerPrefs.SetFloat("Level" + GameManager.Level, _gameplayTimer);
            // Only a first clear raises these counters. LevelSelectionUIManager reads "Locked" and
            // "RewardedVideo" to unlock levels and place its video button.
            PlayerPrefs.SetInt("Levels", PlayerPrefs.GetInt("Levels") + 1);
            PlayerPrefs.SetInt("RewardedVideo", PlayerPrefs.GetInt("RewardedVideo") + 1);
            PlayerPrefs.SetInt("Locked", PlayerPrefs.GetInt("Locked") + 1);
        }
    }

    /// <summary>
    /// Unless the player has liked the game, level indexes 2, 5 and 8 go through the rate panel,
    /// index 6. Both of its buttons then lead on to LevelComplete.
    /// </summary>
    public void RateUsLevelComplete()
    {
        Time.timeScale = 0;
        if (PluginsInitialization.isPluginInitialized)
        {
            if (!PluginsInitialization.isRemoveAds)
            {
                ConsoliAds.Instance.ShowInterstitial(5);

            }
        }
        if (!PlayerPrefs.HasKey("Likeit"))
        {
            if (GameManager.Level == 2 || GameManager.Level == 5 || GameManager.Level == 8)
            {
                ActivatebyIndex(6);
            }
            else
            {
                LevelComplete();
            }

        }
        else
        {
            LevelComplete();
        }

    }

    public void SetTimer(int _timer)
    {
        this._timer = _timer;
        // The start value is shown at once. The coroutine's first pass then subtracts one without
        // waiting.
        PrintTime(GPlay.Timer, _timer);
        StartCoroutine(GameTimer());

    }

    public void SetObjective(string _objective)
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            if (!PluginsInitialization.isRemoveAds)
            {
                ConsoliAds.Instance.ShowInterstitial(4);

            }
        }
        OGame.ObjectiveText.text = string.Empty;
        this._objective = _objective;
        ActivatebyIndex(1);
        Time.timeScale = 0;

        // Ok stays hidden until AddTextCoroutine has typed every character.
        OGame.Ok.gameObject.SetActive(false);
        StartCoroutine(AddTextCoroutine());
    }

    private System.Collections.IEnumerator AddTextCoroutine()
    {
        // Realtime waits keep typing while timeScale is 0. At one character per 0.05 s, a
        // 40-character objective takes about 2 s.
        yield return new WaitForSecondsRealtime(0.05f);

        if (_wordCount < _objective.Length)
        {
            _tempString += _objective[_wordCount];
            OGame.ObjectiveText.text = _tempString;
            // The new coroutine runs only until its first wait, so the increment below happens
            // before it appends the next character.
            StartCoroutine(AddTextCoroutine());
            _wordCount++;

        }
        else
        {
            // The typed buffer and index are cleared so a later objective is typed from its start.
            _objective = string.Empty;
            _tempString = string.Empty;
            _wordCount = 0;
            OGame.Ok.gameObject.SetActive(true);
            StopCoroutine(AddTextCoroutine());
        }
    }

    private void LevelFailed()
    {
        ActivatebyIndex(4);
        LevelFailedEvent.Invoke();
    }

    private void RewardedVideoPanel()
    {
        // Index 10 is the rewarded-video offer. Time stays frozen until a reward or a dismissal.
        ActivatebyIndex(10);
        Time.timeScale = 0;
    }

    private void WatchRewardedVideo()
    {
        if (PluginsInitialization.isPluginInitialized && ConsoliAds.Instance.IsRewardedVideoAvailable(5))
        {
            ConsoliAds.Instance.ShowRewardedVideo(5);
            // This clears the flag left by an earlier completion, so the next completed video can
            // be rewarded again.
            if (PluginsInitialization.isRewarded)
            {
                PluginsInitialization.isRewarded = false;
            }
        }
        else
        {
            // When no ad is ready, the watch button and its image are swapped for the NotAvailable
            // notice.
            RVs.NotAvailable.gameObject.SetActive(true);
            RVs.WatchVideoImage.gameObject.SetActive(false);
            RVs.WatchVideo.gameObject.SetActive(false);
        }
    }

    private void DismissRewardedVideo()
    {
        Debug.Log("Dismissing");
        TimesUpFunction();
    }

    /// <summary>
    /// Gives a fresh 90-second countdown and restarts it. _gameplayTimer is not reset, so the
    /// recorded time includes the extra time.
    /// </summary>
    private void RewardedVideoSuccessful()
    {
        Time.timeScale = 1;
        _timer = 90;
        ActivatebyIndex(0);
        ResetInput.Invoke();
        StartCoroutine(GameTimer());
    }

    private void RegisterRewardCallBack()
    {

        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;

    }

    private void OnDisable()
    {
        UnRegisterRewardCallBack();
    }
    private void UnRegisterRewardCallBack()
    {

        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }

    private void onRewardedVideoCompleted()
    {
        // The flag lets one completion grant one reward, even if the event is raised again before
        // WatchRewardedVideo clears it.
        if (!PluginsInitialization.isRewarded)
        {
            RewardedVideoSuccessful();

            PluginsInitialization.isRewarded = true;
        }


    }

    /// <summary>
    /// Running out of time raises LevelFailedEvent, the same event LevelFailed raises, but it shows
    /// panel 7 instead of 4.
    /// </summary>
    private void TimesUpFunction()
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            if (!PluginsInitialization.isRemoveAds)
            {
                ConsoliAds.Instance.ShowInterstitial(5);

            }
        }
        ActivatebyIndex(7);
        LevelFailedEvent.Invoke();
        StopCoroutine(GameTimer());
    }

    private void NextLevel()
    {
        GameManager.Level++;
        // After level 11 the counter is left at 12 and panel 5 is shown instead of loading a
        // scene.
        if (GameManager.Level > 11)
        {
            if (PluginsInitialization.isPluginInitialized)
            {
                if (!PluginsInitialization.isRemoveAds)
                {
                    ConsoliAds.Instance.ShowInterstitial(5);

                }
            }
            ActivatebyIndex(5);
        }
        else
        {
            SceneManager.LoadScene(LevelLoadingNames[GameManager.Level]);

        }

    }

}
