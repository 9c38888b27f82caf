// The host's scenes: what the editor's scene files would hold, built in code from the game's own
// classes, with each field and event wired as the scenes need. Sprites and clips are blank
// placeholders. Each object is named after the field that holds it; a level's parts carry the
// level's name (Level4/Ring0).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds every scene the host can load by calling the game's own components and setting their
/// public fields, so a scene exists only as long as its builder runs. Register maps scene names to
/// builders, and the names stored in LevelSelectionScript.Scenes and
/// GamePlayUIManager.LevelLoadingNames must match those keys. The builders share a few helpers: New
/// and Add create objects, Btn pairs an Image with a Button, At places objects, Many builds arrays
/// by index, Event wires UnityEvents, and Fill creates any UI, Sprite and AudioClip fields left
/// empty. Fill is called after the fields a scene sets by hand, because it skips any field that is
/// already set.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each level's task and vehicle (0 truck, 1 bulldozer, 2 crane, 3 space crane, 4 lifter,
    /// 5 drill, 6 truck).
    /// </summary>
    private static readonly (string Task, int Vehicle)[] _plan =
    {
        ("Rings", 0), ("Stones", 1), ("Pipes", 2), ("Dump", 0), ("Clean", 1), ("Rings", 3),
        ("Rings", 4), ("Rings", 5), ("Rings", 6), ("Stones", 1), ("Pipes", 3), ("Rings", 0),
    };

    /// <summary>
    /// Only pairs names with builder methods; no scene is built until the engine loads it, which
    /// Host.Main first does for "MainMenu".
    /// </summary>
    public static void Register()
    {
        Engine.Register("MainMenu", BuildMainMenu);
        Engine.Register("LevelSelection", BuildLevelSelection);
        Engine.Register("Loading", BuildLoading);
        Engine.Register("LoadingLevel", BuildLoadingLevel);
        Engine.Register("GamePlay", BuildGamePlay);
    }

    private static void BuildMainMenu()
    {
        // The ad object is built only in this scene. ConsoliAds keeps its first instance through
        // later scene loads, so the other scenes can reach it through ConsoliAds.Instance.
        GameObject plugins = New("Plugins");
        ConsoliAds ads = plugins.AddComponent<ConsoliAds>();
        ads.RateUsAddress = "https://play.google.com/store/apps/details?id=com.example.construction";
        ads.MoreFunAddress = "https://play.google.com/store/apps/developer?id=Example";
        // Added after ConsoliAds, because PluginsInitialization's Awake sets its flag only if
        // ConsoliAds.Instance is already set, and ConsoliAds's own Awake is what sets it.
        plugins.AddComponent<PluginsInitialization>();

        MainMenuUIManager ui = Add<MainMenuUIManager>("UIManager");
        ui.UIPanels = Many(3, i => New("UIPanels[" + i + "]", ui.gameObject));
        // The prefix makes each created name unique and readable, e.g. a field Back on MMenu
        // becomes an object "MMenu.Back". These are the names Host's click and slide commands look
        // up.
        ui.MMenu = Fill(new MainMenu(), ui.UIPanels[0], "MMenu.");
        ui.SGame = Fill(new Setting(), ui.UIPanels[1], "SGame.");
        ui.EGame = Fill(new Exit(), ui.UIPanels[2], "EGame.");
        ui.UIPanels[2].AddComponent<DemoScript>();
        Icons(ui.UIPanels[2]);
        // Sources runs first so the sound manager already has its two AudioSource children. Fill
        // then puts the manager's empty UI fields on the settings panel, UIPanels[1], so they show
        // up with that panel.
        Fill(Sources(Add<SoundManagerMainMenu>("SoundManager")), ui.UIPanels[1]);
    }

    private static void BuildLevelSelection()
    {
        LevelSelectionScript levels = Add<LevelSelectionScript>("LevelSelection");
        // Many fills the array in index order, so ButtonParents must exist before the next four
        // lines index into it.
        levels.ButtonParents = Many(12, i => New("ButtonParents[" + i + "]", levels.gameObject));
        levels.Levels = Many(12, i => Btn("Levels[" + i + "]", levels.ButtonParents[i]));
        levels.RewardedVideo = Many(12, i => Btn("RewardedVideo[" + i + "]", levels.ButtonParents[i]));
        levels.LockedImage = Many(12, i => Add<Image>("LockedImage[" + i + "]", levels.ButtonParents[i]));
        levels.Timer = Many(12, i => Add<Text>("Timer[" + i + "]", levels.ButtonParents[i]));
        // Every level button leads to the "Loading" scene.
        levels.Scenes = Many(12, i => "Loading");
        // Runs after the arrays are assigned. Fill leaves those arrays alone and creates only the
        // remaining empty single fields, under the script's own object.
        Fill(levels, levels.gameObject);
        Sources(Add<SoundManagerSelection>("SoundManager"));

        LevelSelectionUIManager grid = Add<LevelSelectionUIManager>("UIManager");
        // Only the selection panel, index 0, starts active. The video-not-available panel starts
        // hidden.
        grid.UIPanels = Many(2, i => New("UIPanels[" + i + "]", grid.gameObject, i == 0));
        GameObject panel = grid.UIPanels[0];
        grid.LSelection = Fill(new LevelSelection
        {
            RewardedVideoButtons = Many(12, i => Btn("LSelection.RewardedVideoButtons[" + i + "]", panel)),
            LockedLevelButtons = Many(12, i => Add<Image>("LSelection.LockedLevelButtons[" + i + "]", panel)),
            LevelButtons = Many(12, i => Btn("LSelection.LevelButtons[" + i + "]", panel)),
        }, panel, "LSelection.");
        grid.VNAvailable = Fill(new VideoNotAvailable(), grid.UIPanels[1], "VNAvailable.");
    }

    private static void BuildLoading()
    {
        LerpCameraEffectsLoading lerp = Add<LerpCameraEffectsLoading>("CameraEffects");
        lerp.MainCamera = Add<Camera>("MainCamera");
        lerp.MainCamera.tag = "MainCamera";
        // The targets sit at x = -20, 0 and 20 (20 * i - 20 for i = 0..2), all at height 5 and z =
        // -10.
        lerp.LerpTargets = Many(3, i => At(New("LerpTargets[" + i + "]"), 20 * i - 20, 5, -10));
        lerp.LookAtTarget = At(New("LookAtTarget"), 0, 1, 0);
        // A null parent leaves the created UI objects at the scene root.
        Fill(Add<LoadGamePlay>("Loading"), null);
        Add<Animator>("CaterPiller").gameObject.AddComponent<AnimateLoadingSceneCaterPiller>();
    }

    private static void BuildLoadingLevel()
    {
        Fill(Add<LoadingUIManager>("Loading"), null);
    }

    private static void BuildGamePlay()
    {
        Camera mainCamera = Add<Camera>("MainCamera");
        mainCamera.tag = "MainCamera";
        Camera effectCamera = Add<Camera>("EffectCamera");
        // The effect camera starts disabled. Camera.main looks only at enabled cameras tagged
        // "MainCamera", and only the main camera carries that tag here.
        effectCamera.enabled = false;

        GamePlayUIManager ui = Add<GamePlayUIManager>("UManager");
        // All eleven panels start inactive. Indices 0 to 7 and 10 get their contents from Fill
        // below.
        ui.UIPanels = Many(11, i => New("UIPanels[" + i + "]", ui.gameObject, false));
        ui.GPlay = Fill(new Gameplay(), ui.UIPanels[0], "GPlay.");
        ui.OGame = Fill(new Objective(), ui.UIPanels[1], "OGame.");
        ui.PGame = Fill(new Pause(), ui.UIPanels[2], "PGame.");
        ui.LComplete = Fill(new LevelComplete(), ui.UIPanels[3], "LComplete.");
        ui.LFailed = Fill(new LevelFailed(), ui.UIPanels[4], "LFailed.");
        ui.LsComplete = Fill(new LevelsComplete(), ui.UIPanels[5], "LsComplete.");
        ui.RUs = Fill(new RateUs(), ui.UIPanels[6], "RUs.");
        ui.TsUp = Fill(new TimesUp(), ui.UIPanels[7], "TsUp.");
        ui.RVs = Fill(new RewardedVideo(), ui.UIPanels[10], "RVs.");
        // Fill creates objects active, so this one is switched off afterwards.
        ui.RVs.NotAvailable.gameObject.SetActive(false);
        ui.UIPanels[5].AddComponent<LevelsCompleteScript>();
        Icons(ui.UIPanels[5]);
        // Every level loads the "LoadingLevel" scene.
        ui.LevelLoadingNames = Many(12, i => "LoadingLevel");

        VManagerScript vehicles = Add<VManagerScript>("VManager");
        vehicles.VCamera = mainCamera.gameObject.AddComponent<EVP.VehicleCameraController>();
        // The five control panels hang under the gameplay panel, and only index 3 starts active.
        // Vehicle hands out indices 0, 1, 2 and 4 to the dozer, the crane and lifter, the space
        // crane and the drill.
        vehicles.ControlPanels = Many(5, i => New("ControlPanels[" + i + "]", ui.UIPanels[0], i == 3));
        vehicles.Vehicles = Many(7, i => Vehicle(i, vehicles.gameObject, vehicles.ControlPanels));
        // Index i is placed at (0, 2 + i, -4 - i), e.g. i = 2 gives (0, 4, -6). The next line
        // likewise gives i = 2 a distance of 8 and a height of 4.
        vehicles.FixedCameraTargets = Many(7, i => At(New("FixedCameraTargets[" + i + "]", vehicles.gameObject), 0, 2 + i, -4 - i));
        vehicles.CameraDistance = Many(7, i => new VehicleCameraSetting { Distance = 6 + i, Height = 2 + i });

        GamePlaySoundManager sound = Sources(Add<GamePlaySoundManager>("SoundManager"));
        // Sources added "Sound" before "Music", so child 0 is the sound source and child 1 is the
        // music source, the one already playing.
        sound.ExtraSource = sound.transform.GetChild(0).GetComponent<AudioSource>();
        sound.GamePlaySource = sound.transform.GetChild(1).GetComponent<AudioSource>();
        Fill(sound, ui.UIPanels[2]);

        CameraManagerScript cameras = Add<CameraManagerScript>("CameraManager");
        cameras.MainCamera = mainCamera;
        cameras.EffectCamera = effectCamera;
        // When a level finishes, CameraManagerScript's LevelComplete event calls the UI manager's
        // rate-us step.
        cameras.LevelComplete = Event(ui.RateUsLevelComplete);
        cameras.PerLevelCameraScript = Many(12, i => Shot(i, cameras.gameObject));

        LevelManager levels = Add<LevelManager>("LManager");
        levels.UManager = ui;
        levels.VManager = vehicles;
        // The sound manager gets its LevelManager link only here, since the LevelManager is
        // created after the sound manager.
        sound.LManager = levels;
        for (int i = 0; i < 12; i++)
        {
            // Each level gets its own UnityEvent with two listeners: the camera's end effects and
            // the achievement sound.
            Level(i, levels.gameObject, vehicles.Vehicles, Event(cameras.EnableEndEffects, sound.Achievement));
        }

        ui.LevelCompleteEvent = Event(sound.LevelCompleteMusic);
        ui.LevelFailedEvent = Event(sound.LevelFailedMusic);
        ui.PauseGameEvent = Event(sound.PauseGame);
        ui.ResumeGameEvent = Event(sound.ResumeGame);
        ui.ResetInput = Event(vehicles.ResetInput);
    }

    /// <summary>
    /// A vehicle with its own parts and the controls it uses on its control panel.
    /// </summary>
    private static GameObject Vehicle(int index, GameObject parent, GameObject[] panels)
    {
        // Every vehicle starts inactive and is tagged "Player". That is the tag the Dump level's
        // zone checks for. Indices 0 and 6, the trucks, match no case below and keep only these
        // common parts.
        GameObject vehicle = New("Vehicles[" + index + "]", parent, false);
        vehicle.tag = "Player";
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<BoxCollider>();
        vehicle.AddComponent<EVP.VehicleAudio>();
        switch (index)
        {
            case 1:
                BullDozerScript dozer = vehicle.AddComponent<BullDozerScript>();
                dozer.Arm = New("Arm", vehicle);
                dozer.Bucket = New("Bucket", vehicle);
                Fill(dozer, panels[0]);
                break;
            case 2:
                CraneScript crane = vehicle.AddComponent<CraneScript>();
                crane.Body = New("Body", vehicle);
                crane.Arm = New("Arm", vehicle);
                crane.Bucket = New("Bucket", vehicle);
                crane.Object = New("Object", vehicle);
                // The crane uses one object for both ButtonParent and DrivingControls.
                crane.ButtonParent = crane.DrivingControls = New("DrivingControls", panels[1]);
                crane.Drive = Btn("Drive", panels[1]);
                crane.Crane = Btn("Crane", panels[1]);
                crane.CraneControls = New("CraneControls", panels[1]);
                // The crane's remaining empty UI fields go under CraneControls.
                Fill(crane, crane.CraneControls);
                // The claw's "Claw" tag is the tag the Pipes level gives each PipeScript as its
                // MatchingTag.
                Add<BoxCollider>("Claw", vehicle).tag = "Claw";
                break;
            case 3:
                SpaceCraneScript space = vehicle.AddComponent<SpaceCraneScript>();
                space.Arm = New("Arm", vehicle);
                space.ForeArm = New("ForeArm", vehicle);
                space.Bucket = New("Bucket", vehicle);
                space.DrivingControls = New("DrivingControls", panels[2]);
                space.Drive = Btn("Drive", panels[2]);
                space.Crane = Btn("Crane", panels[2]);
                space.CraneControls = New("CraneControls", panels[2]);
                Fill(space, space.CraneControls);
                Add<BoxCollider>("Claw", vehicle).tag = "Claw";
                break;
            case 4:
                CraneLifterScript lifter = vehicle.AddComponent<CraneLifterScript>();
                // The magnet slider shares control panel 1 with the crane and starts hidden.
                lifter.Magnet = Add<Slider>("Magnet", panels[1], false);
                lifter.MagnetGameObject = Add<LiftPanelScript>("MagnetGameObject", vehicle).gameObject;
                lifter.MagnetGameObject.AddComponent<BoxCollider>().isTrigger = true;
                break;
            case 5:
                vehicle.AddComponent<Animator>();
                vehicle.AddComponent<MeshCollider>();
                BreakStoneScript drill = vehicle.AddComponent<BreakStoneScript>();
                drill.AnimateButton = Btn("AnimateButton", panels[4]);
                // BrokenStone goes under a new inactive root object, so it starts out of the live
                // scene.
                drill.BrokenStone = Add<BoxCollider>("BrokenStone", New("Prefabs", null, false)).gameObject;
                Fill(drill, null);
                break;
        }
        return vehicle;
    }

    /// <summary>
    /// A level: its start point first, its arrow, its task and what else its vehicle needs.
    /// </summary>
    private static void Level(int index, GameObject parent, GameObject[] vehicles, UnityEvent done)
    {
        // The level name, e.g. "Level4", prefixes every part name, so parts of different levels
        // never share a name.
        string name = "Level" + index;
        (string task, int vehicle) = _plan[index];
        LevelScript level = Add<LevelScript>(name, parent, false);
        // Each Part call creates a child of the level object, active unless told otherwise.
        GameObject Part(string part, bool active = true) => New(name + "/" + part, level.gameObject, active);
        level.LevelVehicle = vehicle;
        // Every level gets the same LevelTime of 120.
        level.LevelTime = 120;
        // Starts are spaced 10 apart along x, e.g. Level4 starts at (40, 0, 0).
        At(Part("Start"), 10 * index, 0, 0);
        level.Arrow = Part("Arrow").transform;
        switch (task)
        {
            case "Rings":
                level.LevelObjective = "Drive through the rings.";
                CheckPointManager rings = Part("Rings").AddComponent<CheckPointManager>();
                rings.LevelCompleteEffect = done;
                for (int k = 0; k < 3; k++)
                {
                    // The three rings sit at z = 20, 5 apart from the level's x, e.g. Level0 has
                    // rings at x = 0, 5 and 10.
                    At(Add<CheckScript>(name + "/Ring" + k, rings.gameObject).gameObject, 10 * index + 5 * k, 0, 20);
                }
                break;
            case "Pipes":
                level.LevelObjective = "Lay the pipes.";
                PipeManager pipes = Part("Pipes").AddComponent<PipeManager>();
                pipes.LevelCompleteEffect = done;
                for (int k = 0; k < 3; k++)
                {
                    PipeScript pipe = Add<PipeScript>(name + "/Pipe" + k, pipes.gameObject);
                    At(pipe.gameObject, 10 * index + 5 * k, 0, 20);
                    pipe.MatchingTag = "Claw";
                    // Each pipe starts with its laid object hidden and its mark object showing.
                    pipe.ActiveObject = Part("PipeLaid" + k, false);
                    pipe.DeactivateObject = Part("PipeMark" + k);
                }
                PipeTriggerTask pick = Part("PipeTrigger").AddComponent<PipeTriggerTask>();
                pick.SelectedPipe = Part("SelectedPipe", false);
                // The selected pipe starts hidden and has a collider tagged "HoldingPipe".
                pick.SelectedPipe.AddComponent<BoxCollider>().tag = "HoldingPipe";
                Part("PipeSlot").AddComponent<ActivatePipe>().ActivatePipeObject = Part("PlacedPipe", false);
                break;
            case "Stones":
                level.LevelObjective = "Push the stones in.";
                TaskLevel3 stones = Part("Stones").AddComponent<TaskLevel3>();
                stones.LevelCompleteEffect = done;
                for (int k = 0; k < 3; k++)
                {
                    Add<StoneScript>(name + "/Stone" + k, stones.gameObject);
                }
                break;
            case "Dump":
                level.LevelObjective = "Dump the stones.";
                LevelComplete4 dump = Part("DumpZone").AddComponent<LevelComplete4>();
                dump.gameObject.AddComponent<BoxCollider>().isTrigger = true;
                // The zone refers to this level's own vehicle from the plan, e.g. Level3 gets the
                // truck at index 0.
                dump.Vehicle = vehicles[vehicle];
                dump.Stones = Part("DumpedStones", false);
                dump.StonesDummy = Part("StonesDummy");
                dump.Animation = Part("DumpAnimation").AddComponent<Animator>();
                dump.Animation.enabled = false;
                dump.Tag = "Player";
                dump.LevelCompleteSuccess = done;
                break;
            case "Clean":
                level.LevelObjective = "Clear the stones away.";
                CleanStoneScript clean = Part("Clean").AddComponent<CleanStoneScript>();
                GameObject heap = New(name + "/Heap", clean.gameObject);
                for (int k = 0; k < 12; k++)
                {
                    // All twelve stones get a collider tagged "RemoveStones".
                    Add<StoneScript>(name + "/Stone" + k, heap).gameObject.AddComponent<BoxCollider>().tag = "RemoveStones";
                }
                // The parking pointer starts hidden, 20 behind the level's start, e.g. (40, 0,
                // -20) for Level4.
                clean.ParkingPointer = At(Part("ParkingPointer", false), 10 * index, 0, -20).gameObject;
                clean.Stones = Part("StonesPile", false);
                Part("Remover").AddComponent<DisableStoneScript>();
                break;
        }
        // The vehicle test sits in the loop condition, so only lifter levels (vehicle 4) get the
        // two "LiftPanel" colliders.
        for (int k = 0; vehicle == 4 && k < 2; k++)
        {
            Part("LiftPanel" + k).AddComponent<BoxCollider>().tag = "LiftPanel";
        }
        // Only drill levels (vehicle 5) get five rocks tagged "BrokenStone", at z = 0, 5, 10, 15
        // and 20.
        for (int k = 0; vehicle == 5 && k < 5; k++)
        {
            At(Part("Rock" + k), 10 * index, 0, 5 * k).gameObject.AddComponent<BoxCollider>().tag = "BrokenStone";
        }
        // Level5 alone gets the props, solar panels, rotating parts and gate.
        if (index == 5)
        {
            Part("Props").AddComponent<ActivatePropsScript>().Props = Many(2, k => Part("Prop" + k, false));
            ActivateSolarPanels solar = Part("SolarPanels").AddComponent<ActivateSolarPanels>();
            solar.ActivateObject = Many(2, k => Part("SolarPanel" + k, false));
            solar.DeActivateObject = Part("SolarFrame");
            Part("Wheel").AddComponent<ClockWiseRotation>();
            Part("Fan").AddComponent<AntiClockWiseRotation>();
            Part("SpaceStation").AddComponent<RotateSpaceStationScript>();
            Part("Gate").AddComponent<Checkpoint>();
            Part("Debris").AddComponent<DeactivateProps>();
        }
    }

    /// <summary>
    /// A level's camera shot: start point, end point with the objects it reveals, and a target.
    /// </summary>
    private static GameObject Shot(int index, GameObject parent)
    {
        string name = "Level" + index;
        // Every shot spends 3 on its start effect and 3 on its end effect.
        LevelCameraManagerScript shot = Add<LevelCameraManagerScript>("PerLevelCameraScript[" + index + "]", parent);
        shot.StartEffectTime = 3;
        shot.EndEffectTime = 3;
        At(New(name + "/CameraStart", shot.gameObject), 10 * index, 10, -20);
        // The end point starts inactive, and the three objects it reveals are inactive children of
        // it.
        GameObject end = At(New(name + "/CameraEnd", shot.gameObject, false), 10 * index, 15, 30).gameObject;
        end.AddComponent<EndEffectScript>().Objects = Many(3, k => New(name + "/EndObject" + k, end, false));
        shot.Target = At(New(name + "/CameraTarget", shot.gameObject), 10 * index, 0, 10);
        return shot.gameObject;
    }

    private static void Icons(GameObject panel)
    {
        // The icon component sits at the scene root. Only the three buttons it drives go on the
        // given panel.
        AllGameIcons icons = Add<AllGameIcons>("AllGameIcons");
        icons.changeTime = 6;
        // Four icon entries are defined, while three game buttons are built below.
        icons.icon = Many(4, i => new GameIcons
        {
            packageName = "com.example.game" + i,
            IconSprite = new Sprite { name = "Icon" + i },
            IconSpritePressed = new Sprite { name = "IconPressed" + i },
        });
        icons.GameImages = Many(3, i => Btn("GameImages[" + i + "]", panel).gameObject);
        UnityAction[] clicks = { icons.Game1, icons.Game2, icons.Game3 };
        for (int i = 0; i < 3; i++)
        {
            icons.GameImages[i].AddComponent<Animator>();
            // Button i is wired to Game1, Game2 or Game3 in order.
            icons.GameImages[i].GetComponent<Button>().onClick.AddListener(clicks[i]);
        }
    }

    private static T Sources<T>(T manager) where T : Component
    {
        Add<AudioSource>("Sound", manager.gameObject);
        // Only the music source is started. The sound source stays idle.
        Add<AudioSource>("Music", manager.gameObject).Play();
        return manager;
    }

    /// <summary>
    /// Gives each empty Button, Text, Image and Slider field of the target an object named after it
    /// under the parent, and each empty Sprite and AudioClip field a blank placeholder.
    /// </summary>
    private static T Fill<T>(T target, GameObject parent, string prefix = "")
    {
        // GetFields with no flags returns only public instance fields. Fields already set, and
        // value-type fields, which are never null, are skipped.
        foreach (FieldInfo field in target.GetType().GetFields().Where(f => f.GetValue(target) == null))
        {
            string name = prefix + field.Name;
            Type type = field.FieldType;
            // A field of any other type is left as it is.
            object value = type == typeof(Button) ? Btn(name, parent)
                : type == typeof(Text) ? Add<Text>(name, parent)
                : type == typeof(Image) ? Add<Image>(name, parent)
                : type == typeof(Slider) ? Add<Slider>(name, parent)
                : type == typeof(Sprite) ? new Sprite { name = name }
                : type == typeof(AudioClip) ? new AudioClip { name = name }
                : null;
            if (value != null)
            {
                field.SetValue(target, value);
            }
        }
        return target;
    }

    private static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            // The object is parented before SetActive, so an inactive parent is in place by the
            // time its active state is set.
            gameObject.transform.SetParent(parent.transform);
        }
        gameObject.SetActive(active);
        return gameObject;
    }

    private static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        // Each component gets an object of its own, named as given.
        return New(name, parent, active).AddComponent<T>();
    }

    private static Button Btn(string name, GameObject parent)
    {
        // The Image comes first, so every button object also has an Image. Host's show command
        // reports such objects as buttons and not as images.
        return Add<Image>(name, parent).gameObject.AddComponent<Button>();
    }

    private static Transform At(GameObject gameObject, float x, float y, float z)
    {
        gameObject.transform.position = new Vector3(x, y, z);
        // Returns the transform, so callers can assign it or reach .gameObject in one expression.
        return gameObject.transform;
    }

    private static T[] Many<T>(int count, Func<int, T> make)
    {
        // Calls make once per index from 0 to count - 1, in order. A count of 0 gives an empty
        // array.
        return Enumerable.Range(0, count).Select(make).ToArray();
    }

    private static UnityEvent Event(params UnityAction[] calls)
    {
        // With no arguments, the event is returned with no listeners.
        UnityEvent unityEvent = new UnityEvent();
        foreach (UnityAction call in calls)
        {
            unityEvent.AddListener(call);
        }
        return unityEvent;
    }
}
