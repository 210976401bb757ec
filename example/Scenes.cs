// The example's scenes: each builds just the objects, names, tags and fields that the scripts read,
// with blank objects where art would be, and wires each button to its method as a Button's On Click.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void SplashScene()
    {
        Obj("AdManager").AddComponent<AdManager>();
        SplashScreen splash = Obj("SplashScreen").AddComponent<SplashScreen>();
        splash.flashImage = Obj("FlashImage", splash.gameObject);
        splash.flashImage.AddComponent<Image>();
    }

    public static void HomeScene()
    {
        SceneHandler handler = Audio();
        Home home = Obj("Home").AddComponent<Home>();
        home.musicImage = Button("MusicButton", home.gameObject, home.Music).AddComponent<Image>();
        home.soundImage = Button("SoundButton", home.gameObject, home.Sound).AddComponent<Image>();
        home.settingPanel = Obj("SettingPanel", home.gameObject, false);
        Button("Cross", home.settingPanel, home.Cross);
        Button("Setting", home.gameObject, home.Setting);
        Button("MoreGames", home.gameObject, home.MoreGames);
        Button("RateUs", home.gameObject, home.rateUs);
        Button("Privacy", home.gameObject, home.PrivacyPolicy);
        Button("Play", home.gameObject, () => handler.ChangeScene("LevelSelection")).AddComponent<UIAnimations>();
    }

    public static void LevelSelectionScene()
    {
        SceneHandler handler = Audio();
        LevelSelection list = Obj("LevelSelection").AddComponent<LevelSelection>();
        for (int i = 0; i < 10; i++)
        {
            GameObject level = Button(i.ToString(), list.gameObject, list.onClick);
            Label("Label", level).text = "Level " + (i + 1);
            Obj("Lock", level);
            Obj("Video", level, false);
        }
        list.loading = Obj("Loading", null, false);
        Tips(out list.tipsBack, out list.onRewardClick, out list.onRewardFail, out list.onRewardSuccess);
        list.onRewardFail.GetComponent<Text>().text = "Video not watched in full: level still locked";
        list.onRewardSuccess.GetComponent<Text>().text = "Level unlocked";
        Button("Back", null, () => handler.ChangeScene("Home"));
    }

    public static void MissionsScene()
    {
        SceneHandler handler = Audio();
        GameManager manager = Obj("GameManager").AddComponent<GameManager>();
        GameObject flare = Obj("Flare");
        flare.AddComponent<ParticleSystem>();

        manager.totalLevels = Obj("Levels").transform;
        manager.levels = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            manager.levels[i] = Obj("Level" + i, manager.totalLevels.gameObject).transform;
            for (int j = 1; j <= 2; j++)
            {
                GameObject stone = Solid("Stone" + j, manager.levels[i].gameObject);
                stone.tag = "Stone";
                stone.transform.position = new Vector3(5 * j, 0, 10);
            }
        }

        manager.vehicles = Obj("Vehicles").transform;
        manager.cam = Obj("Cameras").transform;
        GameObject[] vehicle = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            vehicle[i] = Solid("Vehicle" + i, manager.vehicles.gameObject);
            vehicle[i].tag = "Player";
            vehicle[i].SetActive(false);
            Obj("Camera" + i, manager.cam.gameObject, false);
        }
        Roller roller = vehicle[0].AddComponent<Roller>();
        roller.roler = new[] { Obj("FrontDrum", vehicle[0]).transform, Obj("BackDrum", vehicle[0]).transform };
        roller.targetAngle = Obj("Steering", vehicle[0]).transform;
        roller.flare = flare;
        manager.armLevel5 = Obj("RollerArm", vehicle[1]);
        Roller armRoller = manager.armLevel5.AddComponent<Roller>();
        armRoller.roler = new Transform[0];
        armRoller.flare = flare;
        Machine(vehicle[1], Obj("Boom", vehicle[1]), manager.armLevel5);
        Machine(vehicle[2], Obj("Boom", vehicle[2]), Obj("Stick", vehicle[2]), Bucket(vehicle[2], false), Obj("Cabin", vehicle[2]));
        Machine(vehicle[4], Obj("Boom", vehicle[4]), Bucket(vehicle[4], true));
        Obj("sounds").AddComponent<AudioSource>();

        manager.controls = new[] { Obj("Controls1"), Obj("Controls2") };
        foreach (string name in new[] { "Up", "Down", "Left", "Right" })
            Obj(name, manager.controls[0]);
        foreach (string name in new[] { "U2", "D2", "BR", "BL" })
            Obj(name, manager.controls[1]);
        manager.parkhere = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            manager.parkhere[i] = Solid("ParkHere" + i, null, true);
            manager.parkhere[i].AddComponent<ParkHere>();
            manager.parkhere[i].transform.position = new Vector3(20 * i - 30, 0, 40);
        }
        manager.lookArArrow = new Transform[6];
        for (int i = 0; i < 6; i++)
            manager.lookArArrow[i] = Obj("Arrow" + i).transform;

        manager.levelComplete = Obj("LevelComplete");
        manager.levelComplete.transform.localScale = Vector3.zero;
        manager.stars = Obj("Stars", manager.levelComplete).transform;
        for (int i = 1; i <= 3; i++)
            Obj("Star" + i, manager.stars.gameObject, false);
        Button("LevelList", manager.levelComplete, () => handler.ChangeScene("LevelSelection"));
        manager.pausePanel = Obj("PausePanel");
        manager.pausePanel.transform.localScale = Vector3.zero;
        Button("Resume", manager.pausePanel, manager.Resume);
        Button("Replay", manager.pausePanel, manager.RePlay);
        Button("Home", manager.pausePanel, () => handler.ChangeScene("Home"));
        manager.instruction = Obj("Instruction");
        Label("InstructionText", manager.instruction);
        manager.nextButton = Button("Next", null, () => handler.ChangeScene("LevelSelection"));
        manager.rewardButton = Button("Reward", null, manager.RewardTime);
        manager.rewardButton.SetActive(false);
        Button("Pause", null, manager.Pause);
        manager.map = Obj("Map");
        manager.level5truck = Obj("Level5Truck");
        manager.level3Pointer = Obj("Pointer", null, false);
        manager.lev3CarObj1 = Obj("Car1", null, false);
        manager.lev3CarObj2 = Obj("Car2", null, false);
        Tips(out manager.tipsBack, out manager.onRewardClick, out manager.onRewardFail, out manager.onRewardSuccess);

        manager.level3Truck = Solid("Truck", null);
        manager.level3Truck.SetActive(false);
        Excator excator = manager.level3Truck.AddComponent<Excator>();
        excator.fill = Fill(manager.level3Truck, out excator.fillBar);
        manager.level4 = Obj("Level4", null, false);
        FrontEndLoader loader = Solid("Dumper", manager.level4).AddComponent<FrontEndLoader>();
        loader.fill = Fill(loader.gameObject, out loader.fillBar);
        Solid("Sand", null, true).AddComponent<SandHandler>().transform.localScale = new Vector3(3, 3, 3);

        Timer timer = Obj("Timer").AddComponent<Timer>();
        timer.timerText = Label("TimerText", timer.gameObject);
        timer.levelFailed = Obj("LevelFailed");
        timer.levelFailed.transform.localScale = Vector3.zero;
        ReviveButton revive = Button("Revive", timer.levelFailed, null).AddComponent<ReviveButton>();
        revive.GetComponent<Button>().onClick = revive.Revive;
        revive.levelFailed = timer.levelFailed;
        revive.tipsBack = manager.tipsBack;
        revive.onRewardClick = manager.onRewardClick;
        revive.onRewardFail = manager.onRewardFail;
        revive.onRewardSuccess = manager.onRewardSuccess;

        Obj("SwipeManager").AddComponent<SwipeManager>();
        BrakeAds brake = Button("Brake", null, null).AddComponent<BrakeAds>();
        brake.GetComponent<Button>().onClick = brake.ShowAd;
        GameObject terrain = Solid("Terrain", null, true);
        terrain.AddComponent<Terrain>();
        terrain.AddComponent<ManageTerrain>();
        Solid("Box", null).AddComponent<BoxCollisions>();
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    static GameObject Solid(string name, GameObject parent, bool trigger = false)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<BoxCollider>().isTrigger = trigger;
        return g;
    }

    static GameObject Button(string name, GameObject parent, Action onClick)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<Button>().onClick = onClick;
        return g;
    }

    static Text Label(string name, GameObject parent, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Text>();
    }

    /// <summary>
    /// The scene's "Music" and "Sound" sources and its SceneHandler.
    /// </summary>
    static SceneHandler Audio()
    {
        Obj("Music").AddComponent<AudioSource>();
        Obj("Sound").AddComponent<AudioSource>().gameObject.tag = "Sound";
        return Obj("SceneHandler").AddComponent<SceneHandler>();
    }

    static void Tips(out GameObject back, out GameObject click, out GameObject fail, out GameObject success)
    {
        back = Obj("TipsBack", null, false);
        click = Label("RewardClickTip", null, false).gameObject;
        fail = Label("RewardFailTip", null, false).gameObject;
        success = Label("RewardSuccessTip", null, false).gameObject;
    }

    /// <summary>
    /// A machine whose control buttons turn its arms; the x clamps are on the scale of localRotation.x.
    /// </summary>
    static void Machine(GameObject vehicle, params GameObject[] arms)
    {
        MachineControls controls = vehicle.AddComponent<MachineControls>();
        controls.arms = Array.ConvertAll(arms, a => a.transform);
        controls.clampUpperValues = new[] { -0.3f, -0.3f, -0.3f };
        controls.clampLowerValues = new[] { 0.3f, 0.3f, 0.3f };
        controls.turnSpeed = 30;
    }

    /// <summary>
    /// A bucket: child 0 its dust, child 1 its load, both hidden.
    /// </summary>
    static GameObject Bucket(GameObject vehicle, bool solid)
    {
        GameObject bucket = solid ? Solid("Bucket", vehicle) : Obj("Bucket", vehicle);
        Obj("Dust", bucket, false).AddComponent<ParticleSystem>();
        Obj("Load", bucket, false);
        return bucket;
    }

    /// <summary>
    /// A fill at scale 0 under the owner, and its bar, empty, in a hidden frame.
    /// </summary>
    static Transform Fill(GameObject owner, out Image bar)
    {
        bar = Obj(owner.name + "Bar", Obj(owner.name + "BarFrame", null, false)).AddComponent<Image>();
        bar.fillAmount = 0;
        GameObject fill = Obj(owner.name + "Fill", owner);
        fill.transform.localScale = Vector3.zero;
        return fill.transform;
    }
}
