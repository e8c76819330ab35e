/*
 * Builds the race scene in one pass. The order is: GameManager and RankManager first; then the
 * roads, waypoints, brake zones and walls; the tagged triggers a car meets; the spawner fields
 * with their prefabs; seventy rival cars and five player cars; sky, cameras and audio; and finally
 * the canvas texts. Most objects are stored in GameManager fields as soon as they are made, so the
 * manager ends up holding the spawners, music objects, ending pictures and result texts. Helpers
 * give repeated shapes one definition: Trigger for tagged trigger boxes, CratePart and StopPart
 * for objects that exist both in the scene and as spawner prefabs, Music for looping audio
 * objects, and Pictures for ending captions.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The race scene "Main", built as the editor would hold it: every object, name, tag, component and
/// Inspector value its scripts look up. GameManager.Awake is the first script to wake, so it finds
/// everything active and switches off what the chosen course, direction and car don't use.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The rivals GameManager.Awake finds by name, in its slot order 0..69.
    /// </summary>
    static readonly string[] AiCarNames =
    {
        "Rory Maugham", "Amos Rooke", "Hamlet Mirren", "Benedict Firman", "Lennox Marsh",
        "Johnny Heaviside", "Clint Forster", "Chaz Quinn", "Craig Woodgate", "Marmaduke Dowell",
        "Johnie McKinlay", "Clark Lear", "Elmer Neeson", "Osmand Boon", "Tibbald MacFarren",
        "Aaron Donohoe", "Clint Wulfstan", "Sim Carlye", "Jo Finley", "Meredith Claxton",
        "Richard Knox", "Isaac Clennell", "Calvin Rickenbacker", "Rick Plant", "Kimberly Bacon",
        "Aeneas Boden", "Conan Gruber", "Brian Sennett", "Bobby Florio", "Andreas LeFanu",
        "Gabriel Searle", "Ishmael Carrick", "Barnie Kelly", "Bruno Buller", "Ivor Presley",
        "Ahab Lanfrnc", "Jody Croson", "Chris McCartney", "Hugo Rance", "Bobbie Avery",
        "Archibald Broad", "Tommy Sorby", "Watkin Lescott", "Emmanuel Sabine", "Stanley Redgrave",
        "Vinny Miller", "Harvey Humphreys", "Ham McCormack", "Adam Olyphant", "Talcott Khan",
        "Bar Leveridge", "Wyatt Hall", "Aladdin Townsend", "Malachi McNamara", "Mathias Coward",
        "Izaac Airy", "Alf McDowell", "Stacy Mason", "Aldous Bousfield", "Vitali Hakes",
        "Basil Endore", "Boniface Boulding", "Piers Allport", "Levin Fowler", "Florence Wyld",
        "Chaz Dixon", "Jem Bettany", "Elmer Shelley", "Stanley Titchmarsh", "Rory Cowley",
    };

    public static void BuildMain()
    {
        // Made first, so its Awake runs first and switches off the cars and rivals before they wake.
        GameObject gm = Make("GameManager", null);
        // GameManager, its AudioSource and RankManager share one object. RankManager's text is
        // wired near the end, once the canvas exists.
        GameManager manager = gm.AddComponent<GameManager>();
        gm.AddComponent<AudioSource>();
        RankManager rank = gm.AddComponent<RankManager>();
        manager.buttonSound = Clip("buttonSound");

        // ---- the track: course road sets, route aids, brake zones ----
        string[] roadNames = { "Roads", "Roads2", "Roads3", "Roads4", "Roads5", "Roads6", "Roads7" };
        // Seven course road sets, Roads and Roads2..Roads7, each with its own NavMeshSurface.
        foreach (string roadName in roadNames)
        {
            Make(roadName, null).AddComponent<NavMeshSurface>();
        }
        // Road is a single tagged object with its own physics and a CarMove that plays the
        // road-run clip.
        GameObject road = Make("Road", null, "Road");
        road.AddComponent<AudioSource>();
        road.AddComponent<Rigidbody>();
        road.AddComponent<BoxCollider>();
        road.AddComponent<CarMove>().runSound = Clip("roadRun");

        // WayP1..WayP14 are not stored in any field here. The manager's waypoint array holds a
        // separate set below, AI Waypoints 0..13, indexed from zero.
        for (int i = 1; i <= 14; i++)
        {
            Make("WayP" + i, null);
        }
        // The array's 14 slots match the 14 objects the loop makes, with slot i holding "AI
        // Waypoints i".
        manager.wayPointC = new GameObject[14];
        for (int i = 0; i < 14; i++)
        {
            manager.wayPointC[i] = Make("AI Waypoints " + i, null);
        }
        GameObject brakeZones = Make("Brake Zones", null);
        // 150 untagged trigger boxes, Brake Zone 0 to Brake Zone 149, all grouped under one
        // parent.
        for (int i = 0; i < 150; i++)
        {
            Trigger("Brake Zone " + i, brakeZones, "Untagged");
        }
        // The two walls get solid colliders, not triggers, and the manager keeps them as wall[0]
        // and wall[1].
        manager.wall = new GameObject[] { Make("Wall1", null), Make("Wall2", null) };
        foreach (GameObject wall in manager.wall)
        {
            wall.AddComponent<BoxCollider>();
        }

        // ---- what the car meets ----
        Trigger("Lap", null, "Lap");
        // The goal is the only trigger here given a renderer, and the manager keeps it as goalO.
        GameObject goal = Trigger("Goal", null, "Goal");
        goal.AddComponent<MeshRenderer>();
        manager.goalO = goal;
        Trigger("Check1", null, "Check1");
        Trigger("Check2", null, "Check2");
        // Checkpoints CP1..CP4 are each tagged with their own name, like Check1 and Check2.
        for (int i = 1; i <= 4; i++)
        {
            Trigger("CP" + i, null, "CP" + i);
        }
        // The border is a solid box, unlike the triggers around it.
        Make("Border", null, "Border").AddComponent<BoxCollider>();
        // Made before FireWorks, whose own child is also named "Fire", so "Fire" names this one.
        Trigger("Fire", null, "Fire");
        // The scene's own crate goes through CratePart, the same helper that shapes the spawner's
        // prefab below, so both carry identical tag and components.
        CratePart(Make("Crate", null, "Crate"));
        // The tornado tag is lower case, and the tornado prefab below uses the same spelling.
        Trigger("Tornado", null, "tornado");
        // StopPart returns the root, so the scene gets StopObject/Body/Stop with the trigger at
        // the bottom.
        StopPart(Make("StopObject", null));

        // FireWorks is an untagged trigger with a FireWorks component, and the manager holds it as
        // fireWorks.
        GameObject fireWorks = Trigger("FireWorks", null, "Untagged");
        fireWorks.AddComponent<FireWorks>();
        Make("Fire", fireWorks);
        manager.fireWorks = fireWorks;

        // ---- spawners and their prefabs ----
        GameObject explosion = Host.Prefab("Explosion");
        GameObject crateField = Make("CrateField", null);
        // The crate prefab also passes through CratePart, so it carries the Crate tag, the trigger
        // and the Crate component exactly like the scene crate.
        crateField.AddComponent<CrateSpawn>().crate = CratePart(Host.Prefab("Crate"));

        GameObject tornadoField = Make("TornadoField", null);
        GameObject tornado = Host.Prefab("Tornado");
        // The tornado prefab is tagged and given a trigger by hand, because Trigger would create a
        // new object instead of changing this prefab.
        tornado.tag = "tornado";
        tornado.AddComponent<BoxCollider>().isTrigger = true;
        tornadoField.AddComponent<TornadoSpawn>().tornado = tornado;

        GameObject meteorField = Make("MeteorField", null);
        meteorField.AddComponent<AudioSource>();
        MeteorSpawn meteorSpawn = meteorField.AddComponent<MeteorSpawn>();
        meteorSpawn.meteorFall = Clip("meteorFall");
        // meteorCount is set to 1200, and the array below lists the five meteor prefabs.
        meteorSpawn.meteorCount = 1200;
        // The last two are the big ones that MeteorSpawn keeps for high scores.
        string[] meteorTags = { "Asteroid", "Asteroid", "Asteroid", "BigAsteroid", "BigAsteroid" };
        meteorSpawn.meteor = new GameObject[meteorTags.Length];
        for (int i = 0; i < meteorTags.Length; i++)
        {
            // Prefab names join the tag with a 1-based index: Asteroid1, Asteroid2, Asteroid3,
            // BigAsteroid4 and BigAsteroid5.
            GameObject meteor = Host.Prefab(meteorTags[i] + (i + 1));
            meteor.tag = meteorTags[i];
            meteor.AddComponent<Rigidbody>();
            meteor.AddComponent<SphereCollider>();
            meteor.AddComponent<MeteorMove>().effect = explosion;
            meteorSpawn.meteor[i] = meteor;
        }

        // The stop spawner's prefab is built by StopPart, so it has the same Body/Stop trigger
        // path as the scene's StopObject. The manager receives this object twice, as stopManager
        // here and as stopMaster later.
        GameObject stopManager = Make("StopManager", null);
        stopManager.AddComponent<StopSpawn>().stopObject = StopPart(Host.Prefab("StopObject"));
        manager.stopManager = stopManager;

        // ---- the 70 rivals ----
        GameObject aiCars = Make("AICars", null);
        // One rival per name, in AiCarNames order under AICars. All are tagged AICar, with step 5
        // and the shared explosion.
        foreach (string aiName in AiCarNames)
        {
            GameObject ai = Make(aiName, aiCars, "AICar");
            ai.AddComponent<Rigidbody>();
            ai.AddComponent<BoxCollider>();
            ai.AddComponent<AICarGoal>();
            ai.AddComponent<AICarHP>().effect = explosion;
            ai.AddComponent<AICarMove>().step = 5f;
            ai.AddComponent<CarCheckPoint>();
        }

        // ---- the five player cars; GameManager.Awake keeps the chosen one on ----
        for (int i = 1; i <= 5; i++)
        {
            // i runs 1..5, exactly the range that PlayerCar's cockpit table covers.
            PlayerCar(i);
        }

        // ---- sky, light, cameras, sound ----
        SkyBox sky = Make("SkyBox", null).AddComponent<SkyBox>();
        // 17 materials, Sky0..Sky16, with index i holding "Sky" + i.
        sky.skies = new Material[17];
        for (int i = 0; i < 17; i++)
        {
            sky.skies[i] = Mat("Sky" + i);
        }
        Make("Directional Light", null).AddComponent<Light>();

        // The main camera is tagged MainCamera. It carries chase damping of 3 for rotation and 2
        // for height, plus an ObjectShaker.
        GameObject mainCamera = Make("Main Camera", null, "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioListener>();
        ChaseCamera chase = mainCamera.AddComponent<ChaseCamera>();
        chase.rotationDamping = 3f;
        chase.heightDamping = 2f;
        mainCamera.AddComponent<ObjectShaker>();
        GameObject probe = Make("Reflection Probe", null);
        probe.AddComponent<ReflectionProbe>();
        probe.AddComponent<Reflect>();

        // Two separate sound objects, each with its own AudioSource and its clips set by name.
        GameObject soundManager = Make("SoundManager", null);
        soundManager.AddComponent<AudioSource>();
        SoundManager sounds = soundManager.AddComponent<SoundManager>();
        sounds.brakeSound = Clip("brake");
        sounds.damageSound = Clip("damage");
        sounds.itemGetSound = Clip("itemGet");
        sounds.asteroidDestroySound = Clip("asteroidDestroy");
        GameObject soundManager2 = Make("SoundManager2", null);
        soundManager2.AddComponent<AudioSource>();
        SoundManager2 sounds2 = soundManager2.AddComponent<SoundManager2>();
        sounds2.carDamage = Clip("carDamage");
        sounds2.carShake = Clip("carShake");

        // Music makes a looping source and returns its object. The BGM and the rain audio start
        // active.
        Music("BGM", "bgm", true);
        Make("Car_Window_Rain", null);
        Music("Car_Window_Rain_Audio", "rain", true);
        GameObject decoy = Make("Decoy", null);
        decoy.AddComponent<Animator>();
        decoy.AddComponent<DummyObjects>();
        Make("WindowDummy", null);
        // The dashboard canvas holds RCC_DashboardInputs, with a txtRPM Text child.
        GameObject rccCanvas = Make("RCCCanvas", null);
        rccCanvas.AddComponent<RCC_DashboardInputs>();
        Make("txtRPM", rccCanvas).AddComponent<Text>();

        // A car driven by the side axis that picks up crates and takes fire, as the player car does.
        GameObject runner = Make("Runner Car", null);
        runner.AddComponent<Animator>();
        runner.AddComponent<BoxCollider>();
        runner.AddComponent<CarMove2>();

        // Game music holds three clips in order, and the manager stores the object as gameBgm.
        GameObject gameBgm = Make("GameBGM", null);
        gameBgm.AddComponent<AudioSource>();
        gameBgm.AddComponent<GameMusic>().audioC = new AudioClip[] { Clip("gameBgm1"), Clip("gameBgm2"), Clip("gameBgm3") };
        manager.gameBgm = gameBgm;
        manager.normalBgm = Make("NormalBGM", null);
        // Bad-end music starts active and the other three endings start inactive. All four loop,
        // because Music always sets loop.
        manager.badEndBgm = Music("BadEndBGM", "badEndBgm", true);
        manager.normalEndBgm = Music("NormalEndBGM", "normalEndBgm", false);
        manager.normalEndBgm2 = Music("NormalEndBGM2", "normalEndBgm2", false);
        manager.goodEndBgm = Music("GoodEndBGM", "goodEndBgm", false);
        // Ending is attached only to the good-end music object.
        manager.goodEndBgm.AddComponent<Ending>();
        // The spawner fields are passed again as the manager's masters; these are the same objects
        // that hold TornadoSpawn, MeteorSpawn and CrateSpawn.
        manager.tornadoMaster = tornadoField;
        manager.meteorMaster = meteorField;
        manager.stopMaster = stopManager;
        manager.boxMaster = crateField;
        // Ship is an empty root object held as shipMaster.
        manager.shipMaster = Make("Ship", null);

        // ---- the race's screen texts ----
        GameObject canvas = Make("Canvas", null);
        // These fields hold whole GameObjects from Tmp. The arrays further down store only the
        // TextMeshProUGUI component, taken with GetComponent.
        manager.gameOverText = Tmp("GameOverText", canvas, "GAME OVER");
        manager.carPointText = Tmp("CarPointText", canvas, "");
        manager.secondCar = Tmp("SecondCar", canvas, "NEW CAR: No.2");
        manager.thirdCar = Tmp("ThirdCar", canvas, "NEW CAR: No.3");
        manager.fourthCar = Tmp("FourthCar", canvas, "NEW CAR: No.4");
        manager.fifthCar = Tmp("FifthCar", canvas, "NEW CAR: No.5");
        // The choices shown with the game-over banner.
        manager.retryText = Tmp("RetryText", manager.gameOverText, "RETRY");
        manager.retryText.AddComponent<Animator>();
        manager.quitText = Tmp("QuitText", manager.gameOverText, "QUIT");
        manager.quitText.AddComponent<Animator>();
        // The rank text sits under RankMaster, so deactivating RankMaster also hides it.
        // RankManager gets the text component, not the object.
        manager.rankMaster = Make("RankMaster", canvas);
        rank.rankText = Tmp("RankText", manager.rankMaster, "").GetComponent<TextMeshProUGUI>();
        manager.resultText = new TextMeshProUGUI[14];
        manager.highResultText = new TextMeshProUGUI[14];
        // Result and high-result texts are made in pairs, ResultText1..14 and HighResultText1..14,
        // one pair for each array slot 0..13.
        for (int i = 0; i < 14; i++)
        {
            manager.resultText[i] = Tmp("ResultText" + (i + 1), canvas, "").GetComponent<TextMeshProUGUI>();
            manager.highResultText[i] = Tmp("HighResultText" + (i + 1), canvas, "").GetComponent<TextMeshProUGUI>();
        }
        manager.fastestText = Tmp("FastestText", canvas, "FASTEST!").GetComponent<TextMeshProUGUI>();
        // Position labels: slots 0..3 hold 1ST through 4TH, and slot 4 holds WIN.
        string[] places = { "1ST", "2ND", "3RD", "4TH", "WIN" };
        manager.positionText = new TextMeshProUGUI[5];
        for (int i = 0; i < 5; i++)
        {
            manager.positionText[i] = Tmp("PositionText" + (i + 1), canvas, places[i]).GetComponent<TextMeshProUGUI>();
        }
        // Conditions 1..4: finish within that place; the fifth gets the rival's name from GameManager.
        string[] goals = { "FINISH 1ST", "FINISH TOP 2", "FINISH TOP 3", "FINISH TOP 4", "WIN" };
        manager.conditions = new TextMeshProUGUI[5];
        for (int i = 0; i < 5; i++)
        {
            manager.conditions[i] = Tmp("Condition" + (i + 1), canvas, goals[i]).GetComponent<TextMeshProUGUI>();
        }
        manager.conditionLines = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            manager.conditionLines[i] = Make("ConditionLine" + (i + 1), canvas);
        }
        // The time bar reuses SimpleHealthBar, the same component the Basement HP bar uses.
        manager.timeBar = Make("TimeBar", canvas).AddComponent<SimpleHealthBar>();
        // Each ending gets three captioned texts from Pictures; for example, the first is BadEnd1
        // with the caption "BAD END 1/3".
        manager.badEndPictures = Pictures("BadEnd", "BAD END", canvas);
        manager.normalEnd1Pictures = Pictures("NormalEndA", "NORMAL END A", canvas);
        manager.normalEnd2Pictures = Pictures("NormalEndB", "NORMAL END B", canvas);
        manager.goodEndPictures = Pictures("GoodEnd", "GOOD END", canvas);
    }

    /// <summary>
    /// Player car i (tag "Player" + i) with its cockpit: the needles, readouts, steering wheel and
    /// brake light CarSoundControl drives for that car, its sub camera and its ghost recorder.
    /// </summary>
    static void PlayerCar(int i)
    {
        // Car i is tagged "Player" + i, so Car3 carries the tag Player3.
        GameObject car = Make("Car" + i, null, "Player" + i);
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>();
        car.AddComponent<Animator>();
        car.AddComponent<AudioSource>();
        car.AddComponent<TrackPoint>();
        // CarSoundControl gets a run clip per car ("carRun" + i), a min_rate of 1, and two child
        // objects that each hold a Light.
        CarSoundControl control = car.AddComponent<CarSoundControl>();
        control.runSound = Clip("carRun" + i);
        control.min_rate = 1f;
        control.carLight1 = Make("CarLight1", car);
        control.carLight1.AddComponent<Light>();
        control.carLight2 = Make("CarLight2", car);
        control.carLight2.AddComponent<Light>();

        // Only the first car keeps its body right under the root.
        GameObject body = Make("Car", i == 1 ? car : Make("CarA", car));
        Make("CarGhost", body).AddComponent<Ghost>();

        // Each car has its own SubCamera with an AudioListener, and its CameraA targets the car
        // root.
        GameObject subCamera = Make("SubCamera", car, "SubCamera");
        subCamera.AddComponent<Camera>();
        subCamera.AddComponent<AudioListener>();
        subCamera.AddComponent<CameraA>().target = car.transform;

        // BackLight + i is an empty child named after the car number.
        Make("BackLight" + i, car);
        string[][] cockpits =
        {
            new string[] { "SteeringWheel3", "RPMNeedle1", "SpeedNeedle2" },
            new string[] { "SteeringWheel", "RPMNeedle2", "SpeedNeedle", "txtSpeed" },
            new string[] { "SteeringWheel2", "RPMNeedle3" },
            new string[] { "SteeringWheel4", "RPMNeedle4", "SpeedNeedle3", "txtSpeed3", "txtSpeed4" },
            new string[] { "SteeringWheel5", "txtSpeed2" },
        };
        // cockpits[i - 1] maps car i to its row, so i must stay within 1..5. The part name decides
        // what is added: names starting with SteeringWheel get an Animator, names starting with
        // txtSpeed get a Text showing 0, and needles get nothing.
        foreach (string part in cockpits[i - 1])
        {
            GameObject go = Make(part, car);
            if (part.StartsWith("SteeringWheel"))
            {
                go.AddComponent<Animator>();
            }
            if (part.StartsWith("txtSpeed"))
            {
                go.AddComponent<Text>().text = "0";
            }
        }
    }

    /// <summary>
    /// A trigger box the cars drive through.
    /// </summary>
    static GameObject Trigger(string name, GameObject parent, string tag)
    {
        // Every object from Trigger gets a trigger BoxCollider; a null parent makes it a root
        // object.
        GameObject go = Make(name, parent, tag);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    /// <summary>
    /// A time crate: the car that enters it gains time and removes it.
    /// </summary>
    static GameObject CratePart(GameObject go)
    {
        // Retags and equips whatever object it is given, then returns that same object. So it
        // works the same on a new scene object and on a loaded prefab.
        go.tag = "Crate";
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>().isTrigger = true;
        go.AddComponent<Crate>();
        return go;
    }

    /// <summary>
    /// A stop obstacle: its trigger, tagged "Stop", sits two levels below the root the car removes.
    /// </summary>
    static GameObject StopPart(GameObject root)
    {
        // Builds root/Body/Stop and returns the root, not the trigger.
        GameObject stop = Make("Stop", Make("Body", root), "Stop");
        stop.AddComponent<BoxCollider>().isTrigger = true;
        return root;
    }

    static GameObject Music(string name, string clip, bool active)
    {
        // Every Music object loops; active only decides whether it starts switched on.
        GameObject go = Make(name, null);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        source.loop = true;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// An ending's three pictures; each is captioned, since the pictures themselves are not drawn.
    /// </summary>
    static GameObject[] Pictures(string name, string caption, GameObject canvas)
    {
        // For "GoodEnd", i = 0..2 gives GoodEnd1..GoodEnd3, captioned "GOOD END 1/3" through "GOOD
        // END 3/3".
        GameObject[] pictures = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            pictures[i] = Tmp(name + (i + 1), canvas, caption + " " + (i + 1) + "/3");
        }
        return pictures;
    }
}
