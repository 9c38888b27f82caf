/*
 * Checks the rules beneath the features, using the same host commands: best times and unlock
 * counters on repeated clears, when the rate panel appears, wrapping and clamping in level
 * selection, one control panel per vehicle, the one-video limit when time runs out, and a video
 * reward granted only once.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the features rest on, where a fault would not show in the feature's own test.
/// </summary>
public class RuleTests : GameTest
{
    private static (int, int, int) Counters() => (PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetInt("RewardedVideo"), PlayerPrefs.GetInt("Locked"));

    /// <summary>
    /// Clears level 0 after a given wait. The saved time is that wait plus 7, so a wait of 3 gives
    /// 10.
    /// </summary>
    private static void ClearLevel0(float seconds)
    {
        StartLevel(0);
        Play("wait " + seconds);
        PassRings(0);
        Play("wait 6.1");
    }

    [Fact]
    public void OnlyAFirstClearRaisesTheCountersAndOnlyAFasterRunIsTheBestTime()
    {
        ClearLevel0(3);
        Assert.Equal(10f, PlayerPrefs.GetFloat("Level0"));
        Assert.Equal((1, 2, 3), Counters());
        // A slower 13-second run shows on the complete panel but keeps the saved 10; an immediate
        // run saves 7. The counters never go past the first clear's 1, 2, 3.
        ClearLevel0(6);
        Assert.Equal("00 : 13", TextOf("LComplete.BestTime"));
        Assert.Equal(10f, PlayerPrefs.GetFloat("Level0"));
        ClearLevel0(0);
        Assert.Equal(7f, PlayerPrefs.GetFloat("Level0"));
        Assert.Equal((1, 2, 3), Counters());
    }

    [Fact]
    public void RateUsFollowsLevels2_5And8UntilLiked()
    {
        // Level 1 goes straight to the complete panel. Levels 2 and 5 show the rate panel
        // UIPanels[6] until Like is chosen; Dislike leads on without saving Likeit. After a Like,
        // level 8 skips the rate panel.
        StartLevel(1);
        Play("send UManager RateUsLevelComplete");
        Assert.True(Shown("UIPanels[3]"));
        StartLevel(2);
        Play("send UManager RateUsLevelComplete");
        Assert.True(Shown("UIPanels[6]") && !Shown("UIPanels[3]"));
        Play("click RUs.Dislike");
        Assert.True(Shown("UIPanels[3]") && !PlayerPrefs.HasKey("Likeit"));
        StartLevel(5);
        Play("send UManager RateUsLevelComplete", "click RUs.Like");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.construction", Output);
        Assert.True(Shown("UIPanels[3]") && PlayerPrefs.GetInt("Likeit") == 1);
        StartLevel(8);
        Play("send UManager RateUsLevelComplete");
        Assert.True(Shown("UIPanels[3]"));
    }

    [Fact]
    public void LevelSelectionKeepsClearedLevelsPlayableAndWrapsBothWays()
    {
        PlayerPrefs.SetInt("Levels", 2);
        PlayerPrefs.SetInt("RewardedVideo", 3);
        PlayerPrefs.SetInt("Locked", 4);
        Open("LevelSelection");
        Assert.True(Shown("Levels[2]") && Interactable("Next"));
        // With counters 2, 3, 4 the cards read playable, video, locked. Five Lefts from card 4
        // pass 0 and wrap to 11, and Right from 11 wraps to 0.
        Play("click Right");
        Assert.True(Shown("RewardedVideo[3]") && !Shown("LockedImage[3]") && !Interactable("Next"));
        Play("click Right");
        Assert.True(Shown("LockedImage[4]") && !Shown("RewardedVideo[4]") && !Interactable("Next"));
        Play("click Left", "click Left", "click Left", "click Left", "click Left");
        Assert.True(Shown("LockedImage[11]") && !Interactable("Next"));
        Play("click Right");
        Assert.True(Shown("Levels[0]") && !Shown("LockedImage[0]") && !Shown("RewardedVideo[0]") && Interactable("Next"));
        Play("click Left", "click Right", "click Right");
        Assert.True(Shown("Levels[1]") && Interactable("Next"));
        Play("click Next");
        Assert.Equal(1, GameManager.Level);

        // Counters beyond the last level open selection on card 11, still playable.
        PlayerPrefs.SetInt("Levels", 12);
        PlayerPrefs.SetInt("RewardedVideo", 13);
        PlayerPrefs.SetInt("Locked", 14);
        Open("LevelSelection");
        Assert.True(Shown("Levels[11]") && Interactable("Next"));
    }

    [Fact]
    public void EachVehicleGetsItsControlPanel()
    {
        // Each pair is a level and its expected panel, and exactly one of the five control panels
        // must be active.
        foreach ((int level, int panel) in new[] { (0, 3), (1, 0), (2, 1), (5, 2), (6, 1), (7, 4), (8, 3) })
        {
            StartLevel(level);
            Assert.Equal(new[] { panel }, Enumerable.Range(0, 5).Where(i => Shown("ControlPanels[" + i + "]")));
        }
    }

    [Fact]
    public void TimesUpWithoutAVideoLeavesOnlyDismiss()
    {
        StartLevel(0);
        // The video adds time only once. After it, 91 seconds bring the times-up panel back; a
        // second click shows NotAvailable and logs no new request. Dismiss leads to UIPanels[7],
        // with LevelFailed as the last bracketed log line.
        Play("wait 121", "click RVs.WatchVideo", "wait 91");
        Assert.True(Shown("UIPanels[10]"));
        Play("click RVs.WatchVideo");
        Assert.True(Shown("RVs.NotAvailable") && !Shown("RVs.WatchVideo") && !Shown("RVs.WatchVideoImage"));
        Assert.Equal(1, Count("[ad] rewarded video 5"));
        Play("click RVs.Dismiss");
        Assert.True(Shown("UIPanels[7]"));
        Assert.Equal("[audio] Sound plays LevelFailed", Output.Split('\n').Last(l => l.StartsWith("[")).TrimEnd());
        Play("click TsUp.RateUs", "click TsUp.Home");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.construction", Output);
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void ASecondVideoCompletionGrantsNothing()
    {
        Open("MainMenu");
        Play("click MMenu.Play", "click Right", "click RewardedVideo[1]");
        // The private static completion delegate is read through reflection and invoked a second
        // time; the counters staying at 1, 2, 3 show that only the first completion grants the
        // level.
        Assert.Equal((1, 2, 3), Counters());
        ((System.Action)typeof(ConsoliAds).GetField("onRewardedVideoAdCompletedEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))();
        Assert.Equal((1, 2, 3), Counters());
    }
}
