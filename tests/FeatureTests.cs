/*
 * Drives each game feature end to end. A test opens scenes and plays scripted host commands
 * (click, wait, slide, touch, send). It then checks active objects, component state, PlayerPrefs
 * and the lines the game prints for ads, links and audio. Every test starts from the clean state
 * the base class sets up, so the prefs each test reads are only those it wrote or the scenes
 * seeded. Pairs of waits just under and just over a threshold pin down when a timed event fires.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a feature of the game, played through the host's scenes as the player would.
/// </summary>
public class FeatureTests : GameTest
{
    /// <summary>
    /// Compared as a whole log line, so the rate link must be printed exactly; every rate-us button
    /// checked here prints this same line.
    /// </summary>
    private const string RateAddress = "[url] https://play.google.com/store/apps/details?id=com.example.construction";

    [Fact]
    public void MainMenu()
    {
        // Opening the menu alone logs a banner request and an interstitial request, each with the
        // index shown.
        Open("MainMenu");
        Assert.Contains("[ad] banner 0", Output);
        Assert.Contains("[ad] interstitial 0", Output);
        Assert.True(Shown("UIPanels[0]"));
        // Settings replace the main panel rather than overlay it: UIPanels[1] shows while
        // UIPanels[0] hides.
        Play("click MMenu.Setting");
        Assert.True(Shown("UIPanels[1]") && !Shown("UIPanels[0]"));
        // One chain: More apps prints the developer page, Close returns to the menu, Rate us
        // prints the rate link, and Exit opens the exit panel, which requests interstitial 1 and
        // starts the icon animation.
        Play("click SGame.MoreApps", "click SGame.CloseSetting", "click MMenu.RateUs", "click MMenu.Exit");
        Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Example", Output);
        Assert.Contains(RateAddress, Output);
        Assert.True(Shown("UIPanels[2]") && !Shown("UIPanels[0]"));
        Assert.Contains("[ad] interstitial 1", Output);
        Animator icon = Get<Animator>("GameImages[0]");
        Assert.True(icon.GetBool("IconsChanged"));
        // Dismissing returns to the menu, and within 7 seconds the icon cycle has set IconsChanged
        // back to false.
        Play("click EGame.Dismiss", "wait 7");
        Assert.True(Shown("UIPanels[0]"));
        Assert.False(icon.GetBool("IconsChanged"));
        // Only the exit panel's own button asks the engine to quit; Exit by itself just shows the
        // panel.
        Play("click MMenu.Exit", "click EGame.ExitButton");
        Assert.True(Engine.QuitRequested);

        Open("MainMenu");
        Play("click MMenu.Play");
        Assert.Equal("LevelSelection", Engine.SceneName);

        // Ad lines are counted before the menu is reopened with RemoveAds at 1, so an equal count
        // afterwards means opening, exiting and settings requested no ad.
        PlayerPrefs.SetInt("RemoveAds", 1);
        int ads = Output.Split('\n').Count(l => l.StartsWith("[ad]"));
        Open("MainMenu");
        Play("click MMenu.Exit", "click EGame.Dismiss", "click MMenu.Setting");
        Assert.Equal(ads, Output.Split('\n').Count(l => l.StartsWith("[ad]")));
        Assert.False(Shown("SGame.RemoveAds"));

        // With prefs cleared, the RemoveAdsFunction message alone hides the button in the settings
        // panel that is already open.
        PlayerPrefs.DeleteAll();
        Open("MainMenu");
        Play("click MMenu.Setting", "send UIManager RemoveAdsFunction");
        Assert.False(Shown("SGame.RemoveAds"));
    }

    [Fact]
    public void Volumes()
    {
        // GetFloat returns 0 for an absent key, so reading 1 shows that opening the menu seeded
        // both volumes.
        Open("MainMenu");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Sound"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Music"));
        // Each slider sets its AudioSource volume and its pref together; 0.3 on Sound puts 0.3 in
        // both places.
        Play("click MMenu.Setting", "slide Sound 0.3", "slide Music 0.6");
        Assert.Equal(0.3f, Get<AudioSource>("Sound").volume);
        Assert.Equal(0.6f, Get<AudioSource>("Music").volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("Sound"));

        // The volumes carry over into level selection unchanged.
        Play("click SGame.CloseSetting", "click MMenu.Play");
        Assert.Equal(0.3f, Get<AudioSource>("Sound").volume);
        Assert.Equal(0.6f, Get<AudioSource>("Music").volume);

        // The engine audio is off while the objective panel is up. In pause, the Music slider
        // starts at the saved 0.6, and moving Sound to 0.5 updates both the source and the pref;
        // the engine audio is on after the slide.
        Open("GamePlay");
        EVP.VehicleAudio engine = Get<EVP.VehicleAudio>("Vehicles[0]");
        Assert.False(engine.enabled);
        Play("wait 2", "click OGame.Ok", "click GPlay.Pause");
        Assert.Equal(0.6f, Get<Slider>("Music").value);
        Play("slide Sound 0.5");
        Assert.True(engine.enabled);
        Assert.Equal(0.5f, Get<AudioSource>("Sound").volume);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Sound"));
    }

    [Fact]
    public void CrossPromotionIcons()
    {
        Open("MainMenu");
        Play("click MMenu.Exit");
        // The three exit-panel icons have three different sprites. Each pressed sprite is the
        // icon's name with Icon replaced by IconPressed, so a sprite named Icon2 would pair with
        // IconPressed2.
        Image[] images = Enumerable.Range(0, 3).Select(i => Get<Image>("GameImages[" + i + "]")).ToArray();
        Assert.Equal(3, images.Select(i => i.sprite).Distinct().Count());
        Assert.All(images, i => Assert.Equal(i.sprite.name.Replace("Icon", "IconPressed"), i.GetComponent<Button>().spriteState.pressedSprite.name));
        Animator animator = images[0].GetComponent<Animator>();
        Assert.True(animator.GetBool("IconsChanged"));
        // IconsChanged starts on and is off after 2.1 seconds. With timeScale at 0 it is on again
        // 4 seconds later, so the cycle keeps running while game time is frozen.
        Play("wait 2.1");
        Assert.False(animator.GetBool("IconsChanged"));
        Time.timeScale = 0;
        Play("wait 4");
        Assert.True(animator.GetBool("IconsChanged"));

        // A click prints the store link built from the base link plus the sprite name without its
        // first four characters.
        Play("click GameImages[1]");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.game" + images[1].sprite.name.Substring(4), Output);
    }

    [Fact]
    public void LevelSelection()
    {
        Open("MainMenu");
        // A best time saved before entering selection shows on level 1's card; 125.6 seconds reads
        // 02 : 06, so the seconds are not cut down to 05.
        PlayerPrefs.SetFloat("Level1", 125.6f);
        Play("click MMenu.Play", "wait 0.1");
        // Entering selection seeds the counters as 0, 1 and 2, and the cards match them: level 0
        // is playable, level 1 awaits a video and level 2 is locked.
        Assert.Equal((0, 1, 2), (PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetInt("RewardedVideo"), PlayerPrefs.GetInt("Locked")));
        Assert.Contains("[ad] interstitial 2", Output);
        // Next is enabled only on a playable card, so it is off on levels 1 and 2.
        Assert.True(Shown("Levels[0]") && Interactable("Next"));
        Play("click Right");
        Assert.Equal("02 : 06", TextOf("Timer[1]"));
        Assert.True(Shown("Levels[1]") && Shown("RewardedVideo[1]") && !Shown("LockedImage[1]") && !Interactable("Next"));
        Play("click Right");
        Assert.True(Shown("LockedImage[2]") && !Shown("RewardedVideo[2]") && !Interactable("Next"));
        // Next on level 0 loads Loading and leaves the chosen index in GameManager.Level.
        Play("click Left", "click Left", "click Next");
        Assert.Equal("Loading", Engine.SceneName);
        Assert.Equal(0, GameManager.Level);

        // Disabling and re-enabling the selection object leaves navigation as it was: one Right
        // still lands on level 1, and Back returns to the menu.
        Open("LevelSelection");
        GameObject selection = Get<Transform>("LevelSelection").gameObject;
        selection.SetActive(false);
        selection.SetActive(true);
        Play("click Right");
        Assert.True(Shown("Levels[1]"));
        Play("click Back");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void UnlockByVideo()
    {
        Open("MainMenu");
        // The video on level 1 logs rewarded video 2 and raises all three counters by one, so
        // level 1 becomes playable, level 2 awaits a video and level 3 is the first locked.
        Play("click MMenu.Play", "click Right", "click RewardedVideo[1]");
        Assert.Contains("[ad] rewarded video 2", Output);
        Assert.Equal((1, 2, 3), (PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetInt("RewardedVideo"), PlayerPrefs.GetInt("Locked")));
        Assert.True(Shown("Levels[1]") && !Shown("RewardedVideo[1]") && !Shown("LockedImage[1]") && Interactable("Next"));
    }

    [Fact]
    public void LevelGrid()
    {
        // The grid reads the same counters: RewardedVideo 3 and Locked 4 give a video button on
        // level 3 and lock buttons on levels 4 through 11, the last of twelve.
        PlayerPrefs.SetInt("RewardedVideo", 3);
        PlayerPrefs.SetInt("Locked", 4);
        Open("LevelSelection");
        Assert.Equal(new[] { 4, 5, 6, 7, 8, 9, 10, 11 }, Enumerable.Range(0, 12).Where(i => Shown("LSelection.LockedLevelButtons[" + i + "]")));
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 12).Where(i => Shown("LSelection.RewardedVideoButtons[" + i + "]")));
        // The click swaps UIPanels[1] in for the grid panel. After its Ok, RewardedVideoSuccessful
        // raises both counters from 3 and 4 to 4 and 5, which opens level 4 and moves the video
        // button to 4.
        Play("click LSelection.RewardedVideoButtons[3]");
        Assert.True(Shown("UIPanels[1]") && !Shown("UIPanels[0]"));
        Play("click VNAvailable.OkButton", "send UIManager RewardedVideoSuccessful");
        Assert.True(Shown("UIPanels[0]") && !Shown("UIPanels[1]"));
        Assert.Equal((4, 5), (PlayerPrefs.GetInt("RewardedVideo"), PlayerPrefs.GetInt("Locked")));
        Assert.False(Shown("LSelection.LockedLevelButtons[4]"));
        Assert.True(Shown("LSelection.LockedLevelButtons[5]") && Shown("LSelection.RewardedVideoButtons[4]") && !Shown("LSelection.RewardedVideoButtons[3]"));
        Play("click LSelection.Back");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void Loading()
    {
        Open("MainMenu");
        // The loader animates at once but shows Skip only once the fill reaches 0.9, within 0.3
        // seconds.
        Play("click MMenu.Play", "click Next");
        Assert.Equal("Loading", Engine.SceneName);
        Assert.True(Get<Animator>("CaterPiller").GetBool("Animate"));
        Assert.False(Shown("Skip"));
        Play("wait 0.3");
        Assert.Equal(0.9f, Get<Image>("Fill").fillAmount);
        Assert.True(Shown("Skip"));
        Transform camera = Get<Transform>("MainCamera");
        // Four camera samples are taken 3 seconds apart, starting 2.9 seconds in. The camera faces
        // LookAtTarget at each sample, starts left of x = -10, moves right twice and then back,
        // and the scene has not advanced by itself at 14.9 seconds.
        float[] x = new float[4];
        Play("wait 2.6");
        for (int i = 0; i < 4; i++)
        {
            x[i] = camera.position.x;
            AssertPointsAt("MainCamera", "LookAtTarget");
            Play("wait 3");
        }
        Assert.True(x[0] < -10 && x[1] > x[0] && x[2] > x[1] && x[3] < x[2]);
        Assert.Equal("Loading", Engine.SceneName);
        Play("click Skip");
        Assert.Equal("GamePlay", Engine.SceneName);

        // LoadingLevel moves on to GamePlay by itself within 0.2 seconds.
        Open("LoadingLevel");
        Play("wait 0.2");
        Assert.Equal("GamePlay", Engine.SceneName);
    }

    [Fact]
    public void LevelStart()
    {
        Open("MainMenu");
        // The index is set between the menu and GamePlay, so Level1 loads and Level0 stays hidden.
        GameManager.Level = 1;
        Open("GamePlay");
        // The objective panel opens with time stopped and its Ok button not yet shown.
        Assert.True(Shown("Level1") && !Shown("Level0") && Shown("UIPanels[1]") && !Shown("OGame.Ok"));
        Assert.Equal(0, Time.timeScale);
        // The objective types itself in with timeScale at 0: 8 to 11 characters after 0.5 seconds,
        // and all 19 characters after 1.5 seconds.
        Play("wait 0.5");
        Assert.InRange(TextOf("OGame.ObjectiveText").Length, 8, 11);
        Play("wait 1");
        Assert.Equal("Push the stones in.", TextOf("OGame.ObjectiveText"));
        Assert.Contains("[ad] banner hidden", Output);
        Assert.True(ConsoliAds.Instance.IsRewardedVideoAvailable(5));

        // Only the level's vehicle of the seven is active, set at the level's Start x. The follow
        // camera targets it with fixed target 1, distance 7 and height 3.
        Assert.Equal(new[] { "Vehicles[1]" }, Enumerable.Range(0, 7).Select(i => "Vehicles[" + i + "]").Where(Shown));
        Assert.Equal(Get<Transform>("Level1/Start").position.x, Get<Transform>("Vehicles[1]").position.x);
        EVP.VehicleCameraController follow = Get<EVP.VehicleCameraController>("MainCamera");
        Assert.Same(Get<Transform>("Vehicles[1]"), follow.target);
        Assert.Equal("FixedCameraTargets[1]", follow.targetFixedPosition.name);
        Assert.Equal((7f, 3f), (follow.smoothFollowSettings.distance, follow.smoothFollowSettings.height));

        // Ok restores timeScale 1, the timer reads 01 : 57 two seconds later, and control panel 0
        // is on.
        Play("click OGame.Ok", "wait 2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("01 : 57", TextOf("GPlay.Timer"));
        Assert.True(Shown("ControlPanels[0]") && !Shown("ControlPanels[3]"));
        // SetObjective retypes a new text in the same panel within a second.
        Get<GamePlayUIManager>("UManager").SetObjective("Lay the pipes.");
        Play("wait 1");
        Assert.Equal("Lay the pipes.", TextOf("OGame.ObjectiveText"));
    }

    [Fact]
    public void CameraShots()
    {
        Open("MainMenu");
        // The effect camera opens level 0 at CameraStart's depth, faces CameraTarget a second
        // after Ok, and hands over to the main camera 3.5 seconds after Ok.
        Open("GamePlay");
        Camera effect = Get<Camera>("EffectCamera");
        Camera main = Get<Camera>("MainCamera");
        Assert.True(effect.enabled);
        Assert.Equal(Get<Transform>("Level0/CameraStart").position.z, effect.transform.position.z);
        Play("wait 2", "click OGame.Ok", "wait 1");
        AssertPointsAt("EffectCamera", "Level0/CameraTarget");
        Play("wait 2.5");
        Assert.True(main.enabled && !effect.enabled);

        // EnableEndEffects switches back to the effect camera, which closes in on CameraEnd while
        // the end objects appear one by one. Object 0 is up by 1.1 seconds and object 2 by 2.1;
        // UIPanels[3] comes only by 4.1, together with the main camera.
        Play("send CameraManager EnableEndEffects");
        Assert.True(effect.enabled && !main.enabled && Shown("Level0/CameraEnd"));
        float distance = Get<Transform>("Level0/CameraEnd").position.z - effect.transform.position.z;
        Play("wait 1.1");
        Assert.True(Shown("Level0/EndObject0") && !Shown("Level0/EndObject1"));
        Assert.True(Get<Transform>("Level0/CameraEnd").position.z - effect.transform.position.z < distance);
        Play("wait 1");
        Assert.True(Shown("Level0/EndObject2") && !Shown("UIPanels[3]"));
        Play("wait 2");
        Assert.True(Shown("UIPanels[3]") && main.enabled && !effect.enabled);
        // The complete panel stops time, so timeScale is set back to 1 to run 3 more seconds; the
        // LevelComplete sound is still logged only once.
        Time.timeScale = 1;
        Play("wait 3");
        Assert.Equal(1, Count("[audio] Sound plays LevelComplete"));
    }

    [Fact]
    public void CheckpointTask()
    {
        StartLevel(0);
        // Only one ring is shown at a time, and the arrow turns to each new ring.
        Assert.True(Shown("Level0/Ring0") && !Shown("Level0/Ring1") && !Shown("Level0/Ring2"));
        AssertPointsAt("Level0/Arrow", "Level0/Ring0");
        Play("touch Level0/Ring0 Vehicles[0]");
        Assert.True(Shown("Level0/Ring1") && !Shown("Level0/Ring0"));
        AssertPointsAt("Level0/Arrow", "Level0/Ring1");
        // The end camera comes between 1.9 and 2.1 seconds after the last ring, with the
        // achievement sound.
        Play("touch Level0/Ring1 Vehicles[0]", "touch Level0/Ring2 Vehicles[0]", "wait 1.9");
        Assert.False(Shown("Level0/Ring2") || Shown("Level0/CameraEnd"));
        Play("wait 0.2");
        Assert.True(Shown("Level0/CameraEnd"));
        Assert.Contains("[audio] Sound plays AchievementClip", Output);
    }

    [Fact]
    public void PipeTask()
    {
        StartLevel(2);
        Assert.True(Shown("Level2/Pipe0") && !Shown("Level2/Pipe1"));
        // A vehicle touching the pipe does nothing. Only the Claw object lays it: PipeLaid0 shows,
        // PipeMark0 hides, and the next pipe appears with the arrow on it.
        Play("touch Level2/Pipe0 Vehicles[2]");
        Assert.True(Shown("Level2/Pipe0"));
        Play("touch Level2/Pipe0 Claw");
        Assert.True(Shown("Level2/Pipe1") && !Shown("Level2/Pipe0") && Shown("Level2/PipeLaid0") && !Shown("Level2/PipeMark0"));
        AssertPointsAt("Level2/Arrow", "Level2/Pipe1");
        // After the third pipe, the end camera comes between 0.9 and 1.1 seconds.
        Play("touch Level2/Pipe1 Claw", "touch Level2/Pipe2 Claw", "wait 0.9");
        Assert.False(Shown("Level2/CameraEnd"));
        Play("wait 0.2");
        Assert.True(Shown("Level2/CameraEnd"));

        // A second mechanism: the claw at PipeTrigger picks up SelectedPipe, and that pipe
        // touching PipeSlot replaces both with PlacedPipe.
        Play("touch Level2/PipeTrigger Claw");
        Assert.True(Shown("Level2/SelectedPipe") && !Shown("Level2/PipeTrigger"));
        Play("touch Level2/PipeSlot Level2/SelectedPipe");
        Assert.True(Shown("Level2/PlacedPipe") && !Shown("Level2/SelectedPipe") && !Shown("Level2/PipeSlot"));
    }

    [Fact]
    public void StoneTasks()
    {
        StartLevel(1);
        // Three touches of one stone count as one, since there is still no end after 1.1 seconds.
        // The other two stones bring the end between 0.9 and 1.1 seconds and hide the Stones
        // group.
        Play("touch Level1/Stone0 Vehicles[1]", "touch Level1/Stone0 Vehicles[1]", "touch Level1/Stone0 Vehicles[1]", "wait 1.1");
        Assert.False(Shown("Level1/CameraEnd"));
        Play("touch Level1/Stone1 Vehicles[1]", "touch Level1/Stone2 Vehicles[1]", "wait 0.9");
        Assert.False(Shown("Level1/CameraEnd"));
        Play("wait 0.2");
        Assert.True(Shown("Level1/CameraEnd") && !Shown("Level1/Stones"));

        StartLevel(4);
        // On level 4, the Remover takes away Stone5 when touched. One pushed stone is not enough;
        // the second shows the parking pointer and the stone pile, hides the heap and turns the
        // arrow to the pointer.
        Play("touch Level4/Remover Level4/Stone5", "touch Level4/Stone0 Vehicles[1]");
        Assert.False(Shown("Level4/Stone5") || Shown("Level4/ParkingPointer"));
        Play("touch Level4/Stone1 Vehicles[1]");
        Assert.True(Shown("Level4/ParkingPointer") && Shown("Level4/StonesPile") && !Shown("Level4/Heap"));
        AssertPointsAt("Level4/Arrow", "Level4/ParkingPointer");

        StartLevel(3);
        // On level 3, a new collider named Ground enters the dump zone before the vehicle does.
        // The vehicle's entry disables the zone and hides the dummy stones. Within 1.1 seconds the
        // vehicle is kinematic and the dump animation plays, with the end camera.
        new GameObject("Ground").AddComponent<BoxCollider>();
        Play("touch Level3/DumpZone Ground", "touch Level3/DumpZone Vehicles[0]");
        Assert.False(Get<BoxCollider>("Level3/DumpZone").enabled || Shown("Level3/StonesDummy"));
        Play("wait 1.1");
        Assert.True(Get<Rigidbody>("Vehicles[0]").isKinematic && Get<Animator>("Level3/DumpAnimation").enabled);
        Assert.True(Get<Animator>("Level3/DumpAnimation").GetBool("Animate") && Shown("Level3/DumpedStones") && Shown("Level3/CameraEnd"));

        StartLevel(7);
        // On level 7, a rock breaks only after AnimateButton sets Drill, makes the collider a
        // trigger and shows the pressed sprite. Each rock becomes eight pieces at x 70, y 3 and z
        // 0 to 3.5 in steps of 0.5, and Task Completed prints on the fifth rock.
        Play("touch Vehicles[5] Level7/Rock0");
        Assert.True(Shown("Level7/Rock0"));
        Play("click AnimateButton");
        Assert.True(Get<Animator>("Vehicles[5]").GetBool("Drill") && Get<MeshCollider>("Vehicles[5]").isTrigger);
        Assert.Equal("Pressed", Get<Image>("AnimateButton").sprite.name);
        Play("touch Vehicles[5] Level7/Rock0");
        Transform[] pieces = Engine.ActiveObjects().Where(g => g.name == "BrokenStone(Clone)").Select(g => g.transform).ToArray();
        Assert.Equal(new[] { 0f, 0.5f, 1f, 1.5f, 2f, 2.5f, 3f, 3.5f }, pieces.Select(p => p.position.z));
        Assert.All(pieces, p => Assert.Equal((70f, 3f), (p.position.x, p.position.y)));
        Assert.False(Shown("Level7/Rock0"));
        Play("touch Vehicles[5] Level7/Rock1", "touch Vehicles[5] Level7/Rock2", "touch Vehicles[5] Level7/Rock3");
        Assert.DoesNotContain("Task Completed", Output);
        Play("touch Vehicles[5] Level7/Rock4");
        Assert.Contains("Task Completed", Output);

        StartLevel(6);
        // On level 6, the magnet touching a lift panel makes the panel its child.
        Play("touch MagnetGameObject Level6/LiftPanel0");
        Assert.Same(Get<Transform>("MagnetGameObject"), Get<Transform>("Level6/LiftPanel0").parent);
    }

    [Fact]
    public void LevelEnd()
    {
        StartLevel(0);
        // Running the rings at once and waiting 6.1 seconds ends level 0 with the complete panel,
        // time stopped and interstitial 5. A best time of 7 seconds is shown and saved, and the
        // counters move from the seeded 0, 1, 2 to 1, 2, 3.
        PassRings(0);
        Play("wait 6.1");
        Assert.True(Shown("UIPanels[3]") && !Shown("UIPanels[0]"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("[ad] interstitial 5", Output);
        Assert.Equal("00 : 07", TextOf("LComplete.BestTime"));
        Assert.Equal(7f, PlayerPrefs.GetFloat("Level0"));
        Assert.Equal((1, 2, 3), (PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetInt("RewardedVideo"), PlayerPrefs.GetInt("Locked")));
        // Next loads LoadingLevel with the index raised to 1, which then passes on to GamePlay
        // within 0.2 seconds.
        Play("click LComplete.Next");
        Assert.Equal(("LoadingLevel", 1), (Engine.SceneName, GameManager.Level));
        Play("wait 0.2");
        Assert.Equal("GamePlay", Engine.SceneName);
        // On level 1, RateUsLevelComplete leads to the complete panel, and Restart there reloads
        // with the index unchanged.
        Play("wait 2", "click OGame.Ok", "send UManager RateUsLevelComplete", "click LComplete.Restart");
        Assert.Equal(("LoadingLevel", 1), (Engine.SceneName, GameManager.Level));

        // On the last level, 11, Next opens UIPanels[5] with the icon cycle running instead of
        // loading a level, and Home returns to the menu.
        StartLevel(11);
        Play("send UManager RateUsLevelComplete", "click LComplete.Next");
        Assert.True(Shown("UIPanels[5]") && Get<Animator>("GameImages[0]").GetBool("IconsChanged"));
        Play("click LsComplete.Home");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void Pause()
    {
        StartLevel(0);
        AudioSource music = Get<AudioSource>("Music");
        EVP.VehicleAudio engine = Get<EVP.VehicleAudio>("Vehicles[0]");
        Text timer = Get<Text>("GPlay.Timer");
        // Pausing shows UIPanels[2], stops time, brings the interstitial 4 lines to two, and
        // silences engine and music; the timer text holds still for 2 seconds.
        Play("wait 1", "click GPlay.Pause");
        Assert.True(Shown("UIPanels[2]") && !Shown("UIPanels[0]"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, Count("[ad] interstitial 4"));
        Assert.False(engine.enabled || music.isPlaying);
        string time = timer.text;
        Play("wait 2");
        Assert.Equal(time, timer.text);
        // Resume brings back the gameplay panel, the audio and a running timer.
        Play("click PGame.Resume", "wait 1.1");
        Assert.True(Shown("UIPanels[0]") && engine.enabled && music.isPlaying);
        Assert.NotEqual(time, timer.text);

        // Restart goes through LoadingLevel, and Home from a second pause reaches the menu.
        Play("click GPlay.Pause", "click PGame.Restart");
        Assert.Equal("LoadingLevel", Engine.SceneName);
        Play("wait 0.2", "wait 2", "click OGame.Ok", "click GPlay.Pause", "click PGame.Home");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void TimesUp()
    {
        StartLevel(0);
        // With forward held, the times-up panel UIPanels[10] arrives between 119 and 121 seconds
        // and stops time.
        Play("send VManager ForwardPressed", "wait 119");
        Assert.False(Shown("UIPanels[10]"));
        Play("wait 2");
        Assert.True(Shown("UIPanels[10]") && Shown("RVs.WatchVideo"));
        Assert.Equal(0, Time.timeScale);
        // Watching rewarded video 5 resumes play at 01 : 29 with forward input cleared; two
        // seconds later the timer reads 01 : 27.
        Play("click RVs.WatchVideo");
        Assert.Contains("[ad] rewarded video 5", Output);
        Assert.True(Shown("UIPanels[0]") && !Shown("UIPanels[10]"));
        Assert.Equal("01 : 29", TextOf("GPlay.Timer"));
        Assert.False(Get<VManagerScript>("VManager")._forward);
        Play("wait 2");
        Assert.Equal("01 : 27", TextOf("GPlay.Timer"));
    }

    [Fact]
    public void VehicleControls()
    {
        StartLevel(1);
        VManagerScript input = Get<VManagerScript>("VManager");
        // Releasing reverse clears only reverse, so forward, left and right stay set. Brake stays
        // off until LManager's ApplyBrakes, and ResetInput clears the rest.
        Play("send VManager ForwardPressed", "send VManager ReversePressed", "send VManager LeftPressed", "send VManager RightPressed", "send VManager ReverseReleased");
        Assert.Equal((true, false, true, true, false), (input._forward, input._reverse, input._left, input._right, input._brake));
        Play("send LManager ApplyBrakes");
        Assert.True(input._brake);
        Play("send VManager ResetInput");
        Assert.False(input._forward || input._left || input._right || input._brake);
        // Slider values are angles that the part reaches within 8 seconds; 30 on LiftSlider gives
        // Euler(30, 0, 0) on Arm.
        Play("slide LiftSlider 30", "wait 8");
        AssertNear(Quaternion.Euler(30, 0, 0), Get<Transform>("Arm").localRotation);

        StartLevel(2);
        // The crane starts with driving controls. After it is disabled and re-enabled, the Crane
        // button still swaps the controls and both button sprites.
        Assert.True(Shown("DrivingControls") && !Shown("CraneControls"));
        GameObject crane = Get<Transform>("Vehicles[2]").gameObject;
        crane.SetActive(false);
        crane.SetActive(true);
        Play("click Crane");
        Assert.True(Shown("CraneControls") && !Shown("DrivingControls"));
        Assert.Equal(("NormalDrive", "PressedCrane"), (Get<Image>("Drive").sprite.name, Get<Image>("Crane").sprite.name));
        // PointerUpFunction springs TopSlider back to 0, yet Body still ends at Euler(-5, -90,
        // -90) after 8 seconds.
        Play("slide TopSlider 1", "send Vehicles[2] PointerUpFunction");
        Assert.Equal(0, Get<Slider>("TopSlider").value);
        Play("wait 8");
        AssertNear(Quaternion.Euler(-5, -90, -90), Get<Transform>("Body").localRotation);
        Play("click Drive");
        Assert.False(Shown("CraneControls"));

        StartLevel(5);
        Play("click Crane", "slide ForeArmSlider 20", "wait 8");
        Assert.True(Shown("CraneControls") && !Shown("DrivingControls"));
        AssertNear(Quaternion.Euler(20, 0, 0), Get<Transform>("ForeArm").localRotation);

        StartLevel(6);
        // The magnet slider sets the magnet's local height: 2 gives a y within 0.01 of 2.
        Play("slide Magnet 2", "wait 8");
        Assert.InRange(Get<Transform>("MagnetGameObject").localPosition.y, 1.99f, 2.01f);
    }

    [Fact]
    public void Props()
    {
        StartLevel(5);
        Assert.True(Shown("Level5/Prop0") && Shown("Level5/Prop1") && Shown("Level5/SolarPanel1") && !Shown("Level5/SolarFrame"));
        string[] parts = { "Level5/Wheel", "Level5/Fan", "Level5/SpaceStation" };
        // Rotations are measured from the start: Wheel and SpaceStation turn +60 degrees in one
        // second about local z, and Fan turns -60.
        Quaternion[] before = parts.Select(p => Get<Transform>(p).localRotation).ToArray();
        Play("wait 1");
        AssertNear(before[0] * Quaternion.Euler(0, 0, 60), Get<Transform>(parts[0]).localRotation);
        AssertNear(before[1] * Quaternion.Euler(0, 0, -60), Get<Transform>(parts[1]).localRotation);
        AssertNear(before[2] * Quaternion.Euler(0, 0, 60), Get<Transform>(parts[2]).localRotation);
        // Vehicle 3 at the gate prints an Activate line.
        Play("touch Level5/Gate Vehicles[3]");
        Assert.Contains("Activate", Output.Split('\n').Select(l => l.TrimEnd()));
        // The panel is held by reference because Shown sees active objects only; after Home it is
        // inactive.
        GameObject panel = Get<Transform>("Level5/SolarPanel0").gameObject;
        Play("click GPlay.Pause", "click PGame.Home");
        Assert.False(panel.activeSelf);
    }
}
