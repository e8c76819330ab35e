/*
 * Builds the Basement scene: a camera, a UI canvas whose panels, texts, buttons and sliders are
 * all handed to one GameManager2, a player with a bone chain ending in a sword, three patrolling
 * enemies, and pickups. BuildBasement makes the shared UI objects first. It then calls
 * BuildPlayer, so the finished player can be stored in the manager. EnemyPrefabs is built once, so
 * all three enemies point at the same HUD, effect and drop objects. Scene pickups and enemy drops
 * follow one pattern: a tagged sphere trigger parented under the object that gets picked up.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using TMPro;
using Tiny;
using EnemyAI;
using ThirdPersonCameraWithLockOn;

public static partial class Scenes
{
    const string SwordPath = "root/pelvis/spine_01/spine_02/spine_03/clavicle_r/upperarm_r/lowerarm_r/hand_r/Sword";

    // ---- Basement (the parts stage) ----

    static void BuildBasement()
    {
        // One EventSystem for the scene, which the Button and Slider components below need in
        // order to receive clicks.
        EventSystemObject();

        // Named "Camera": PlayerController3 finds it by that name, the others by the tag.
        GameObject cam = Make("Camera", null, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        cam.AddComponent<ThirdPersonCamera>();
        // BattleCamera gets no components; only its name and its place at the root exist.
        Make("BattleCamera", null);

        // UI
        GameObject canvas = Make("Canvas", null);
        // The status panel is made inactive before its texts and button are added, so the whole
        // panel starts hidden. GameManager2 is handed the panel and each of its children
        // separately below.
        GameObject statusPanel = Make("StatusPanel", canvas);
        statusPanel.SetActive(false);
        // The four status texts start empty and reach the manager as status1Text through
        // status4Text.
        GameObject status1 = Tmp("Status1Text", statusPanel, "");
        GameObject status2 = Tmp("Status2Text", statusPanel, "");
        GameObject status3 = Tmp("Status3Text", statusPanel, "");
        GameObject status4 = Tmp("Status4Text", statusPanel, "");
        Button statusButton = Btn("StatusButton", statusPanel);
        GameObject gameOverText = Tmp("GameOverText", canvas, "GAME OVER");
        // Retry and quit are children of the game-over text, each with its own Animator.
        GameObject retryText = Tmp("RetryText", gameOverText, "RETRY");
        retryText.AddComponent<Animator>();
        GameObject quitText = Tmp("QuitText", gameOverText, "QUIT");
        quitText.AddComponent<Animator>();
        // This is deactivated only after its children exist, so the banner and both choices start
        // hidden together.
        gameOverText.SetActive(false);
        GameObject selectWindow = Make("SelectWindow", canvas);
        GameObject dayBeginPanel = Make("DayBeginPanel", selectWindow);
        Button beginButton = Btn("BeginButton", dayBeginPanel);
        Button selectButton = Btn("SelectButton", selectWindow);
        // The Find below depends on SliderObject naming the handle name + "Button": for "Slider1"
        // the child is "Slider1Button". If the handle had another name, Find would return null and
        // GetComponent would throw.
        Slider slider1 = SliderObject("Slider1", selectWindow);
        SliderMover mover1 = slider1.gameObject.AddComponent<SliderMover>();
        mover1.slider = slider1;
        mover1.sliderButton = slider1.transform.Find("Slider1Button").GetComponent<Button>();
        // The second slider repeats the pattern, with SliderMover2 and the handle "Slider2Button".
        Slider slider2 = SliderObject("Slider2", selectWindow);
        SliderMover2 mover2 = slider2.gameObject.AddComponent<SliderMover2>();
        mover2.slider = slider2;
        mover2.sliderButton = slider2.transform.Find("Slider2Button").GetComponent<Button>();
        // The countdown text starts hidden and empty. Only its TextMeshProUGUI component is passed
        // to the manager below.
        GameObject countdown = Tmp("CountdownText", canvas, "");
        countdown.SetActive(false);
        // The HP bar sits on the canvas but is wired to the player's health through BuildPlayer,
        // not to the manager.
        SimpleHealthBar hpBar = Make("HPBar", canvas).AddComponent<SimpleHealthBar>();
        // The beep source is a root object with playOnAwake off, so it does not sound when the
        // scene starts. The manager gets this source itself, while the end beep is passed as a
        // bare clip.
        AudioSource beep = Make("BeepSound", null).AddComponent<AudioSource>();
        beep.clip = Clip("beep");
        beep.playOnAwake = false;
        GameObject healEffect = Make("HealEffect", null);

        // The player must exist before the manager, which stores it. BuildPlayer also needs the
        // canvas and HP bar for the health component.
        GameObject player = BuildPlayer(canvas, hpBar);

        // GameManager
        GameObject gm = Make("GameManager", null);
        // The manager object carries its own AudioSource beside GameManager2.
        gm.AddComponent<AudioSource>();
        GameManager2 manager = gm.AddComponent<GameManager2>();
        manager.enemyLevelUpSound = Clip("enemyLevelUpSound");
        manager.status1Text = status1;
        manager.status2Text = status2;
        manager.status3Text = status3;
        manager.status4Text = status4;
        manager.statusPanel = statusPanel;
        manager.buttonSound = Clip("buttonSound");
        manager.gameOverText = gameOverText;
        manager.retryText = retryText;
        manager.quitText = quitText;
        manager.openStatusSound = Clip("openStatusSound");
        manager.statusButton = statusButton;
        manager.healEffect = healEffect;
        manager.player = player;
        manager.selectWindow = selectWindow;
        manager.selectButton = selectButton;
        manager.mainCamera = cam;
        manager.dayBeginPanel = dayBeginPanel;
        manager.beginButton = beginButton;
        // GetComponent finds the TextMeshProUGUI that Tmp added to the countdown object.
        manager.countdownText = countdown.GetComponent<TextMeshProUGUI>();
        manager.beepSound = beep;
        manager.beepEndSound = Clip("beepEndSound");
        beginButton.onClick.AddListener(manager.DayBegin);
        statusButton.onClick.AddListener(manager.StatusOff);
        // TimeAttack is the one GameManager2 handler no code calls: the select window's button.
        selectButton.onClick.AddListener(manager.TimeAttack);

        // Enemies walk between the "Dummy" points.
        Make("Dummy1", null, "Dummy").transform.position = new Vector3(10f, 0f, 10f);
        Make("Dummy2", null, "Dummy").transform.position = new Vector3(-10f, 0f, 10f);
        Make("Dummy3", null, "Dummy").transform.position = new Vector3(0f, 0f, 20f);

        // These AI assets are made once and shared: every enemy gets the same GeneralStats and the
        // same one-action patrol State.
        GeneralStats stats = ScriptableObject.CreateInstance<GeneralStats>();
        stats.name = "GeneralStats";
        PatrolAction patrol = ScriptableObject.CreateInstance<PatrolAction>();
        patrol.name = "PatrolAction";
        State patrolState = ScriptableObject.CreateInstance<State>();
        patrolState.name = "PatrolState";
        patrolState.actions = new EnemyAI.Action[] { patrol };

        // Constructed once here, so the HUD, effects and drops it loads are shared by all three
        // enemies instead of being loaded per enemy.
        EnemyPrefabs prefabs = new EnemyPrefabs();
        for (int i = 1; i <= 3; i++)
        {
            // x = 6i - 12 puts enemies 1, 2 and 3 at x = -6, 0 and 6, all on the line z = 15.
            BuildEnemy(i, new Vector3(6f * i - 12f, 0f, 15f), stats, patrolState, prefabs);
        }

        // Pickups: the tagged trigger sits under the object the player's touch removes.
        for (int i = 1; i <= 4; i++)
        {
            // Parts1..Parts4 sit at x = 4, 8, 12 and 16 on z = -5. Each holds a trigger tagged
            // CP1..CP4, matching its own number.
            GameObject part = Make("Parts" + i, null);
            part.transform.position = new Vector3(4f * i, 0f, -5f);
            Make("CP" + i, part, "CP" + i).AddComponent<SphereCollider>().isTrigger = true;
        }
        // The potion sits at x = -4, on the negative side of the parts row, with a trigger tagged
        // Crystal under it.
        GameObject potion = Make("Potion1", null);
        potion.transform.position = new Vector3(-4f, 0f, -5f);
        Make("Crystal", potion, "Crystal").AddComponent<SphereCollider>().isTrigger = true;
    }

    /// <summary>
    /// Builds and returns the player. It gets physics, animation and audio components, a voice
    /// child, the sword bone chain, one of three movement controllers chosen by
    /// PlayerControllerNumber, and a health component tied to the canvas and HP bar.
    /// </summary>
    static GameObject BuildPlayer(GameObject canvas, SimpleHealthBar hpBar)
    {
        GameObject player = Make("Player", null, "Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();

        // A separate child holds the voice AudioSource, apart from the root's own source.
        // PlayerAction receives this object, not the source.
        GameObject voice = Make("Voice", player);
        voice.AddComponent<AudioSource>();

        // The bone chain down to the sword.
        GameObject bone = player;
        // Each segment becomes a child of the one before, so player/root/pelvis/.../hand_r/Sword
        // mirrors SwordPath exactly. That means transform.Find(SwordPath) from the player reaches
        // the sword. The loop leaves bone at the last segment, "Sword".
        foreach (string part in SwordPath.Split('/'))
        {
            bone = Make(part, bone);
        }
        GameObject sword = bone;
        // The sword's own collider is solid. The hit trigger is on the SwordTrail child, which
        // PlayerAction receives as trailObject.
        sword.AddComponent<BoxCollider>();
        sword.AddComponent<Trail>();
        GameObject swordTrail = Make("SwordTrail", sword);
        swordTrail.AddComponent<BoxCollider>().isTrigger = true;
        swordTrail.AddComponent<TrailCollider>();
        GameObject swordObject = Make("SwordObject", sword);
        GameObject footEffect = Make("FootEffect", player);

        PlayerAction action = player.AddComponent<PlayerAction>();
        action.swordSwingSound = Clip("swordSwingSound");
        action.trailObject = swordTrail;
        action.swordObject = swordObject;
        action.getPartsSound = Clip("getPartsSound");
        action.getPotionSound = Clip("getPotionSound");
        action.getPartEffect = Effect("GetPartEffect");
        // The voice set is an array; here it holds a single clip.
        action.battleVoice = new AudioClip[] { Clip("battleVoice") };
        action.voice = voice;

        // Both animator controllers are created whatever the choice, but only the default
        // PlayerController branch receives them.
        RuntimeAnimatorController animC1 = new RuntimeAnimatorController();
        animC1.name = "PlayerBehind";
        RuntimeAnimatorController animC2 = new RuntimeAnimatorController();
        animC2.name = "PlayerLockOn";
        // Any value other than 2 or 3, including the default 1, falls through to PlayerController.
        // PlayerController3 moves faster (7 against 5) and is the only one that gets the foot
        // effect, the tree effect and the tree sound.
        if (PlayerControllerNumber == 2)
        {
            PlayerController2 controller = player.AddComponent<PlayerController2>();
            controller.moveSpeed = 5f;
            controller.rotateSpeed = 10f;
            controller.footSounds = Clip("footSounds");
        }
        else if (PlayerControllerNumber == 3)
        {
            PlayerController3 controller = player.AddComponent<PlayerController3>();
            controller.moveSpeed = 7f;
            controller.rotateSpeed = 10f;
            controller.footSounds = Clip("footSounds");
            controller.footEffect = footEffect;
            controller.etreeEffect = Effect("ETreeEffect");
            controller.eTreeSound = Clip("eTreeSound");
        }
        else
        {
            PlayerController controller = player.AddComponent<PlayerController>();
            controller.moveSpeed = 5f;
            controller.rotateSpeed = 10f;
            controller.footSounds = Clip("footSounds");
            controller.animC1 = animC1;
            controller.animC2 = animC2;
        }

        // Health is added after the controller. It gets the canvas transform and the same HP bar
        // that BuildBasement placed on the canvas.
        SimplePlayerHealth health = player.AddComponent<SimplePlayerHealth>();
        health.canvas = canvas.transform;
        health.hurtPrefab = Effect("HurtImage");
        health.hpBar = hpBar;
        health.deathSound = Clip("deathSound");
        health.damageSound = Clip("damageSound");
        health.damageEffect = Effect("DamageEffect");
        health.damageVoice = new AudioClip[] { Clip("damageVoice") };
        health.damageSound2 = Clip("damageSound2");
        health.damageEffect2 = Effect("DamageEffect2");
        health.bloodEffect = Effect("BloodEffect");
        return player;
    }

    /// <summary>
    /// The prefabs the enemies share.
    /// </summary>
    class EnemyPrefabs
    {
        public GameObject healthHUD;
        /// <summary>
        /// Field initializers run before the constructor body, so these three effects are loaded
        /// before the HUD and the drops.
        /// </summary>
        public GameObject bloodSample = Effect("BloodSample");
        public GameObject damageEffect = Effect("EnemyDamageEffect");
        public GameObject damageEffectSmoke = Effect("DamageEffectSmoke");
        public GameObject battery;
        public GameObject potion;

        public EnemyPrefabs()
        {
            // The HUD prefab gets a billboard manager and a 100 x 10 child named Bar. The child is
            // made with new GameObject and parented by hand instead of through Make.
            healthHUD = Host.Prefab("HealthHUD");
            healthHUD.AddComponent<HealthBillboardManager>();
            GameObject bar = new GameObject("Bar");
            bar.AddComponent<RectTransform>().sizeDelta = new Vector2(100f, 10f);
            bar.transform.parent = healthHUD.transform;

            // Drops: a part (battery) or a potion, each a trigger under the object picked up.
            battery = Host.Prefab("Battery");
            // The battery's trigger carries the tag CP1, the same tag as the trigger under the
            // scene's Parts1 pickup.
            GameObject batteryPart = new GameObject("BatteryPart");
            batteryPart.tag = "CP1";
            batteryPart.AddComponent<SphereCollider>().isTrigger = true;
            batteryPart.transform.parent = battery.transform;

            potion = Host.Prefab("Potion");
            // The potion drop mirrors the scene's Potion1: a Crystal-tagged sphere trigger under
            // the picked-up object.
            GameObject crystal = new GameObject("PotionCrystal");
            crystal.tag = "Crystal";
            crystal.AddComponent<SphereCollider>().isTrigger = true;
            crystal.transform.parent = potion.transform;
        }
    }

    /// <summary>
    /// Builds enemy number at position with the shared stats, starting state and prefabs. Object
    /// and sword names carry the number, while the tags Enemy and BSword are the same for every
    /// enemy.
    /// </summary>
    static void BuildEnemy(int number, Vector3 position, GeneralStats stats, State state, EnemyPrefabs prefabs)
    {
        GameObject enemy = Make("Enemy" + number, null, "Enemy");
        enemy.transform.position = position;
        enemy.AddComponent<CharacterController>();
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        // Each enemy carries its own empty Canvas child.
        Make("Canvas", enemy);
        GameObject sword = Make("BSword" + number, enemy, "BSword");
        sword.AddComponent<BoxCollider>().isTrigger = true;

        // currentState and remainState both point at the shared patrol state. EnemyVariables,
        // unlike the stats and state, is new for each enemy.
        StateController controller = enemy.AddComponent<StateController>();
        controller.generalStats = stats;
        controller.currentState = state;
        controller.remainState = state;
        controller.variables = new EnemyVariables();
        // Every enemy gets the same values: viewRadius 20 and viewAngle 120, with perceptionRadius
        // 10 and rotateSpeed 5.
        controller.viewRadius = 20f;
        controller.viewAngle = 120f;
        controller.perceptionRadius = 10f;
        controller.rotateSpeed = 5f;

        // Every enemy's health points at the same prefab objects. Only the damage and death clips
        // are made fresh for each enemy, because Clip creates a new object on every call.
        EnemyHealth health = enemy.AddComponent<EnemyHealth>();
        health.healthHUD = prefabs.healthHUD;
        health.bloodSample = prefabs.bloodSample;
        health.damageEffect = prefabs.damageEffect;
        health.damageEffectSmoke = prefabs.damageEffectSmoke;
        health.battery = prefabs.battery;
        health.potion = prefabs.potion;
        health.damageSound = Clip("enemyDamageSound");
        health.deathSound = new AudioClip[] { Clip("enemyDeathSound") };
    }

    /// <summary>
    /// A slider in the select window with its handle button as child "<name>Button".
    /// </summary>
    static Slider SliderObject(string name, GameObject parent)
    {
        // The slider is 200 x 20 and its handle a 20 x 20 square. The Slider component is added
        // last and returned, so callers reach the object through slider.gameObject.
        GameObject slider = new GameObject(name);
        slider.AddComponent<RectTransform>().sizeDelta = new Vector2(200f, 20f);
        slider.transform.parent = parent.transform;
        GameObject handle = new GameObject(name + "Button");
        handle.AddComponent<RectTransform>().sizeDelta = new Vector2(20f, 20f);
        handle.transform.parent = slider.transform;
        handle.AddComponent<Button>();
        return slider.AddComponent<Slider>();
    }

    /// <summary>
    /// Returns Host.Prefab(name) unchanged.
    /// </summary>
    static GameObject Effect(string name)
    {
        return Host.Prefab(name);
    }
}
