/*
 * Groups the UI references of each gameplay panel, such as pause, level complete, level failed and
 * rewarded video, into plain classes with no behaviour, so a manager can hold each group as a
 * single inspector field.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Serializable is what lets Unity show and save these nested fields in the inspector; without it
/// these groups do not appear there.
/// </summary>
[System.Serializable]
public class Pause
{
    public Button Home;
    public Button Restart;
    public Button Resume;
}
[System.Serializable]
public class LevelComplete
{
    public Button Home;
    public Button Next;
    public Button Restart;
    public Button RateUs;
    public Text BestTime;
    public Button RemoveAds;
}
[System.Serializable]
public class TimesUp
{
    public Button Home;
    public Button Restart;
    public Button RateUs;
    public Button RemoveAds;
}
[System.Serializable]
public class LevelFailed
{
    public Button Home;
    public Button Restart;
    public Button RateUs;
    public Button RemoveAds;
}
[System.Serializable]
public class RateUs
{
    public Button Like;
    public Button Dislike;
}
[System.Serializable]
public class LevelsComplete
{
    public Button Home;
    public Button RateUs;
}
[System.Serializable]
public class Gameplay
{
    public Button Pause;
    public Button Camera;
    public Text Timer;
}
[System.Serializable]
public class Objective
{
    public Text ObjectiveText;
    public Button Ok;
}
[System.Serializable]
public class RewardedVideo
{
    public Button WatchVideo;
    public Image NotAvailable;
    public Image WatchVideoImage;
    public Button Dismiss;
}
