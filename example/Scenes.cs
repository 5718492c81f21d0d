// The game's three scenes, built in code out of its own classes in place of the engine's scene
// files. Art and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and wires their fields. The buttons dictionary is filled as
/// buttons are made and is never emptied here. A name from an earlier scene keeps pointing at its
/// old object until a later button() call reuses that name. Program.click therefore checks that the
/// object still exists and is active before invoking it.
/// </summary>
internal static class Scenes
{
    // The buttons by the name a click uses.
    internal static Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

    /// <summary>
    /// Must run before the first SceneManager.load, which looks up builders[name]; a name with no
    /// builder throws KeyNotFoundException.
    /// </summary>
    internal static void register()
    {
        SceneManager.builders["Splash"] = splash;
        SceneManager.builders["Menu"] = menu;
        SceneManager.builders["Game"] = game;
    }

    /// <summary>
    /// With a null parent the object stays a root, and only roots are awakened directly by
    /// SceneManager.load.
    /// </summary>
    static GameObject make(string name, GameObject parent, params Type[] types)
    {
        var go = new GameObject(name, types);
        if (parent) go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// RectTransform goes after the caller's types, so ui("X", p, typeof(Image)) asks for Image
    /// then RectTransform.
    /// </summary>
    static GameObject ui(string name, GameObject parent, params Type[] types) => make(name, parent, types.Append(typeof(RectTransform)).ToArray());

    /// <summary>
    /// Text is appended after RectTransform, giving the requested types, RectTransform, then Text.
    /// </summary>
    static GameObject text(string name, GameObject parent, params Type[] types) => ui(name, parent, types.Append(typeof(Text)).ToArray());

    /// <summary>
    /// Prefabs are made as roots and flagged; they are assigned as templates to other components'
    /// fields rather than placed under a parent.
    /// </summary>
    static GameObject prefab(string name, params Type[] types)
    {
        var go = make(name, null, types);
        go.prefab = true;
        return go;
    }

    /// <summary>
    /// Returns its argument so it can wrap a constructor inline. An object hidden while the builder
    /// runs is skipped by load's Awake and OnEnable pass, because awaken only descends into
    /// children whose activeSelf is true.
    /// </summary>
    static GameObject hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Each element is a separate blank clip; clips(3) gives an array of length three.
    /// </summary>
    static AudioClip[] clips(int count) => Enumerable.Range(0, count).Select(i => new AudioClip()).ToArray();

    /// <summary>
    /// Every button gets Image, Button, ButtonUI and UIClick after any extra types, then
    /// RectTransform last. It is stored under its name at creation, so the key stays fixed even if
    /// the object is renamed later. A later button with the same name replaces the entry.
    /// </summary>
    static GameObject button(string name, GameObject parent, UnityAction action, params Type[] types)
    {
        var go = ui(name, parent, types.Concat(new[] { typeof(Image), typeof(Button), typeof(ButtonUI), typeof(UIClick) }).ToArray());
        go.GetComponent<ButtonUI>().Idle = new Sprite();
        go.GetComponent<ButtonUI>().Down = new Sprite();
        go.GetComponent<UIClick>().sound = new AudioClip();
        go.GetComponent<Button>().onClick.AddListener(action);
        return buttons[name] = go;
    }

    /// <summary>
    /// Center and size are relative to the object's own origin; trigger marks the box as a sensor
    /// instead of a solid body.
    /// </summary>
    static BoxCollider box(GameObject go, Vector3 center, Vector3 size, bool trigger)
    {
        var c = go.AddComponent<BoxCollider>();
        c.center = center;
        c.size = size;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// A fresh loading prefab per call, so each scene's SceneLoader gets its own. The bar sits
    /// under a mask at 400 by 20, and the percentage text sits directly under the root.
    /// </summary>
    static GameObject loadingUI()
    {
        var p = prefab("Loading UI", typeof(RectTransform));
        ui("Bar", ui("Loading Mask", p), typeof(Image)).GetComponent<RectTransform>().sizeDelta = new Vector2(400, 20);
        text("_loadingPerc", p);
        return p;
    }

    /// <summary>
    /// The splash scene is a single canvas whose SceneLoader holds the loading prefab.
    /// </summary>
    static void splash()
    {
        ui("Canvas", null, typeof(SceneLoader)).GetComponent<SceneLoader>().loadingUI = loadingUI();
    }

    /// <summary>
    /// Builds the menu scene: one manager object carries all the menu logic, and six panels sit
    /// hidden under "Panels". Panel 0 holds the stats, the quality setting and the main buttons.
    /// Panel 5 holds the name prompt. Panels 1 to 4 get no children here.
    /// </summary>
    static void menu()
    {
        var canvas = ui("Canvas", null);
        var manager = make("Menu Manager", null, typeof(PrefsManager), typeof(Setting), typeof(Init), typeof(PanelManager), typeof(SceneLoader), typeof(Highscore));
        manager.GetComponent<SceneLoader>().loadingUI = loadingUI();
        ui("Title", canvas, typeof(Animation), typeof(Intro));
        var gui = ui("Panels", canvas);
        // Range(0, 6) names them "Panel 0" to "Panel 5"; all start inactive.
        var panels = Enumerable.Range(0, 6).Select(i => hidden(ui("Panel " + i, gui))).ToList();
        var panelManager = manager.GetComponent<PanelManager>();
        panelManager.gui = gui;
        // List order equals panel number, so Panels[5] wraps "Panel 5".
        panelManager.Panels = panels.Select(p => new Panel { panel = p }).ToList();

        var setting = manager.GetComponent<Setting>();
        setting.nameText = text("Player Name", panels[0]);
        setting.bestScoreText = text("Stats Best Score", panels[0]);
        setting.bestDistanceText = text("Stats Best Distance", panels[0]);
        setting.quality = ui("Quality Setting", panels[0]);
        var init = manager.GetComponent<Init>();
        // Init and Setting share the one "Quality Setting" object.
        init.quality = setting.quality;
        text("Prompt", panels[5]).GetComponent<Text>().text = "Your name?";
        // "NameInput" is the name a type command gives to reach this field; clicking "OK" then
        // calls Init.setName.
        init.playerName = ui("NameInput", panels[5], typeof(InputField)).GetComponent<InputField>();
        button("OK", panels[5], init.setName);
        button("Quality", panels[0], init.setQuality);
        button("Reset", panels[0], setting.resetStats);
        // The lambda looks up the SceneLoader at click time, not when the button is built.
        button("Play", panels[0], () => manager.GetComponent<SceneLoader>().LoadWait("Game"));
        // Created last under the canvas, so it is the canvas's final child.
        ui("Fader", canvas, typeof(Image), typeof(ScreenFader)).GetComponent<Image>().color = Color.black;
    }

    /// <summary>
    /// Builds the play scene in order: manager, sun, player, generator and followers, camera,
    /// scenery, the generator's prefabs, the screen, the panels, the settings links and the levels.
    /// Fields are filled after components exist, so every reference points at an object made in
    /// this same call.
    /// </summary>
    static void game()
    {
        RenderSettings.ambientSkyColor = new Color(0.6f, 0.7f, 0.8f, 1);
        // One object carries twelve components: the managers, SceneLoader, SoundFX and its
        // AudioSource.
        var manager = make("_GameManager", null, typeof(GameManager), typeof(PrefsManager), typeof(PanelManager), typeof(UIManager),
            typeof(LightingManager), typeof(admobAds), typeof(AlertManager), typeof(SettingManager), typeof(SceneParent),
            typeof(SceneLoader), typeof(SoundFX), typeof(AudioSource));
        var gm = manager.GetComponent<GameManager>();
        manager.GetComponent<SceneLoader>().loadingUI = loadingUI();
        manager.GetComponent<SoundFX>().audioClip = clips(3);
        manager.GetComponent<LightingManager>().dark = new Color(0.1f, 0.1f, 0.2f, 1);

        var sun = make("Sun", null, typeof(Light), typeof(Sun));
        sun.GetComponent<Sun>().Rot = new Vector3(50, -30, 0);
        // Six entries for hours 0, 6, 9, 12, 17 and 20. Only hour 0 has intensity 0.3, and the x
        // angle is hour times 7; for example, 17 gives name "17:00" and euler (119, -30, 0).
        sun.GetComponent<Sun>().realtimeSun = new[] { 0, 6, 9, 12, 17, 20 }.Select(h =>
            new RealtimeSun { name = h + ":00", hour = h, light = new Color(1, 0.9f, 0.8f, 1), intensity = h == 0 ? 0.3f : 1, euler = new Vector3(h * 7, -30, 0) }).ToArray();

        // The runner: a solid box it stands on, a trigger sensor for what it collects.
        var player = make("Player", null, typeof(Rigidbody), typeof(Player), typeof(Mover), typeof(Energy), typeof(Coins), typeof(PowerUp),
            typeof(SoundFX), typeof(AudioSource), typeof(Score), typeof(Ability), typeof(Collector), typeof(Life), typeof(SpecialFX));
        // Tag and collider are set before the builder returns, ahead of any Awake.
        player.tag = "Player";
        box(player, Vector3.zero, new Vector3(0.5f, 0.7f, 0.5f), false);
        var p = player.GetComponent<Player>();
        p.gameManager = manager;
        p.gravity = 1;
        p.energyValue = 50;
        p.energyGen = 0.02f;
        p.speed = 8;
        p.jumpForce = 7;
        p.switchLaneJumpForce = 3;
        p.driftSpeed = 8;
        // The player's SoundFX gets sixteen blank clips, against three on the manager and one on
        // the generator.
        player.GetComponent<SoundFX>().audioClip = clips(16);
        player.GetComponent<Score>().step = 1;
        make("Model", player, typeof(Animator));
        // The sensor box is 0.1 larger than the solid box in each axis, 0.05 on every side, on a
        // child object.
        box(make("Sensor", player, typeof(Sensor)), Vector3.zero, new Vector3(0.6f, 0.8f, 0.6f), true);
        make("Particles", player, typeof(ParticleSystem), typeof(Particles));
        // An empty child whose only use here is being handed to SettingManager as playerShadow.
        var playerShadow = make("Shadow", player);
        var energy = player.GetComponent<Energy>();
        energy.need = true;
        // Energy Pop carries a Text, but Coin Pop does not.
        energy.energyAni = prefab("Energy Pop", typeof(RectTransform), typeof(Text), typeof(Animation));
        player.GetComponent<Coins>().coinAni = prefab("Coin Pop", typeof(RectTransform), typeof(Animation));
        player.GetComponent<SpecialFX>().booster = prefab("Booster");
        player.GetComponent<SpecialFX>().shooter = prefab("Shot", typeof(Rigidbody));
        // The shot prefab gets a Rigidbody with gravity turned off.
        player.GetComponent<SpecialFX>().shooter.GetComponent<Rigidbody>().useGravity = false;

        var generator = make("_Generator", null, typeof(Generation), typeof(Platform), typeof(Obstacle), typeof(Teleport), typeof(Item),
            typeof(Enemy), typeof(SkyObject), typeof(Ocean), typeof(Hazard), typeof(SoundFX), typeof(AudioSource));
        generator.transform.position = new Vector3(0, 0, -3);
        generator.GetComponent<SoundFX>().audioClip = clips(1);
        // The three Follower objects differ only in start position and offsetZ: 20 here, -10 for
        // the destroy point and -6 for the camera.
        var genPoint = make("_GenerationPoint", null, typeof(Follower));
        genPoint.GetComponent<Follower>().offsetZ = 20;
        var genDestroy = make("_GenerationDestroy", null, typeof(Follower));
        genDestroy.transform.position = new Vector3(0, -3, 0);
        genDestroy.GetComponent<Follower>().offsetZ = -10;
        var cam = make("Main Camera", null, typeof(Camera), typeof(Animator), typeof(CameraAction), typeof(Follower));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 3, 0);
        cam.GetComponent<Follower>().offsetZ = -6;
        // All three share the same manager reference and z flag, set after their offsets.
        foreach (var f in new[] { genPoint, genDestroy, cam })
        {
            f.GetComponent<Follower>().gameManager = manager;
            f.GetComponent<Follower>().z = true;
        }
        var cloud = make("Cloud", null, typeof(Cloud));
        cloud.transform.position = new Vector3(5, 12, 40);
        var cloudShadow = make("Cloud Shadow", cloud);
        var sea = make("Sea", null, typeof(MeshFilter), typeof(Waves));
        // An 11 by 11 grid of vertices in the y = 0 plane; vertex i sits at x = i % 11, z = i /
        // 11, so i = 25 gives (3, 0, 2).
        sea.GetComponent<MeshFilter>().mesh = new Mesh { vertices = Enumerable.Range(0, 121).Select(i => new Vector3(i % 11, 0, i / 11)).ToArray() };

        // The track's pieces, copied by the generator.
        GameObject lane(int type)
        {
            var l = prefab("Lane " + type, typeof(Platform), typeof(Destroy));
            l.tag = "Ground";
            // The solid unit box spans y from -1.0 to 0.0. The trigger, centred at -0.4 and 1.2
            // high, spans -1.0 to 0.2, so it reaches 0.2 above the solid top.
            box(l, new Vector3(0, -0.5f, 0), Vector3.one, false);
            box(l, new Vector3(0, -0.4f, 0), new Vector3(1, 1.2f, 1), true);
            l.GetComponent<Platform>().thinIce = type == 1;
            var d = l.GetComponent<Destroy>();
            // The chained assignment sets all three flags true.
            d.OffsetDestroy = d.sink = d.TimeDestroy = true;
            d.TimeDestroyDuration = 6;
            if (type == 2) l.AddComponent<Iceberg>();
            return l;
        }
        GameObject piece(string name, string tag, Vector3 center, Vector3 size, float lifetime, params Type[] types)
        {
            // Every piece gets Destroy with instant and TimeDestroy on, one trigger box and the
            // given lifetime.
            var o = prefab(name, types.Append(typeof(Destroy)).ToArray());
            o.tag = tag;
            box(o, center, size, true);
            o.GetComponent<Destroy>().TimeDestroyDuration = lifetime;
            o.GetComponent<Destroy>().instant = o.GetComponent<Destroy>().TimeDestroy = true;
            return o;
        }
        var hit = prefab("Hit");
        // Each obstacle's box spans y from 0 to 1 above its origin.
        var obstacles = Enumerable.Range(0, 3).Select(i => piece("Obstacle " + i, "Obstacle", new Vector3(0, 0.5f, 0), new Vector3(0.6f, 1, 0.6f), 60)).ToList();
        // This loop runs before the moving floe is added, so only the three plain obstacles lose
        // instant and gain the hit prefab.
        foreach (var o in obstacles)
        {
            o.GetComponent<Destroy>().hitParticle = hit;
            o.GetComponent<Destroy>().instant = false;
        }
        var moving = piece("Moving Floe", "Obstacle_Moving", Vector3.zero, new Vector3(1, 0.5f, 1), 15, typeof(Obstacle), typeof(Rigidbody));
        moving.GetComponent<Obstacle>().moving = true;
        moving.GetComponent<Rigidbody>().useGravity = false;
        // The floe becomes the fourth obstacle, at index 3, keeping instant true and no hit
        // prefab.
        obstacles.Add(moving);
        GameObject item(string tag)
        {
            // Name and tag are both the given string, so "Coin" is named and tagged "Coin".
            var i = prefab(tag, typeof(Renderer));
            i.tag = tag;
            i.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            box(i, Vector3.zero, Vector3.one, true);
            return i;
        }
        GameObject teleport(string name, bool end)
        {
            // The same builder serves both ends; only the end flag differs, false for "Teleport
            // From" and true for "Teleport To".
            var t = prefab(name, typeof(Teleport));
            t.tag = "Teleport";
            t.GetComponent<Teleport>().end = end;
            box(t, Vector3.zero, new Vector3(0.8f, 0.5f, 0.8f), true);
            return t;
        }
        var enemy = piece("Seal", "Enemy", Vector3.zero, new Vector3(0.8f, 1, 0.8f), 15, typeof(Enemy));
        make("Jaw", enemy, typeof(Animator));
        var ocean = prefab("Ocean", typeof(Water));
        ocean.tag = "Ocean";
        ocean.transform.localScale = new Vector3(20, 1, 50);
        // The ocean's unit trigger box sits half a unit below its origin under a 20 by 1 by 50
        // scale.
        box(ocean, new Vector3(0, -0.5f, 0), Vector3.one, true);
        ocean.GetComponent<Water>().splash = prefab("Splash");
        var lightning = piece("Lightning", "Hazard", Vector3.zero, new Vector3(1, 4, 1), 60, typeof(Rigidbody), typeof(Lightning));
        lightning.GetComponent<Rigidbody>().useGravity = false;

        var generation = generator.GetComponent<Generation>();
        generation.Lanes = generation.SkyObjects = generation.Oceans = true;
        // Select passes each index as the lane type, giving Lane 0 to Lane 3.
        generation.lanes = Enumerable.Range(0, 4).Select(lane).ToArray();
        generation.obstacles = obstacles.ToArray();
        generation.teleport_from = teleport("Teleport From", false);
        generation.teleport_to = teleport("Teleport To", true);
        generation.items = new[] { "Fish", "Tuna", "Coin", "Gold", "Po_FillHole", "IceSpike" }.Select(item).ToArray();
        generation.enemies = enemy;
        var bird = prefab("Bird", typeof(Destroy));
        // Unlike piece(), the bird gets no collider.
        bird.GetComponent<Destroy>().instant = bird.GetComponent<Destroy>().TimeDestroy = true;
        bird.GetComponent<Destroy>().TimeDestroyDuration = 10;
        generation.skyObjects = new[] { bird };
        generation.skyObjectGenRate = 15;
        generation.minX = -15;
        generation.maxX = 15;
        generation.minY = 5;
        generation.maxY = 10;
        generation.oceans = ocean;
        // The second hazard is a bare prefab with no components added here.
        generation.hazzards = new[] { lightning, prefab("Flash") };
        generation.bestMark = prefab("Best Mark");
        generation.player = player;

        // The screen.
        var canvas = ui("_Canvas UI Static", null);
        var screen = manager.GetComponent<UIManager>();
        screen.coins = text("Coins", canvas).GetComponent<Text>();
        screen.score = text("Score", canvas, typeof(Animator)).GetComponent<Text>();
        screen.distant = text("Distance", canvas).GetComponent<Text>();
        screen.curLevel = text("Stage Level", canvas).GetComponent<Text>();
        screen.curStageName = text("Stage", canvas).GetComponent<Text>();
        screen.nextStageName = text("Next Stage", canvas).GetComponent<Text>();
        screen.level = text("Player Level", canvas).GetComponent<Text>();
        screen.bestScore = text("Best Score", canvas).GetComponent<Text>();
        screen.bestScoreDistant = text("Best Distance", canvas).GetComponent<Text>();
        screen.levelPerc = ui("Level Progress", canvas).GetComponent<RectTransform>();
        screen.energy = ui("Energy Bar", canvas);
        screen.energy2 = ui("Energy Bar 2", canvas);
        // Both energy bars start at 400 by 20, the same size as the loading bar.
        foreach (var bar in new[] { screen.energy, screen.energy2 }) bar.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 20);
        energy.messageAni = text("Energy Message", canvas, typeof(Animation));
        ui("_StageNameHandle", canvas, typeof(Animator));
        ui("_CoinHandle", canvas, typeof(Animation));
        // Four alert images named "Alert Enemies", "Alert Hazards", "Alert Thin Ice" and "Alert
        // Wiggle", stored in that order.
        manager.GetComponent<AlertManager>().alerts = new[] { "Enemies", "Hazards", "Thin Ice", "Wiggle" }.Select(n => ui("Alert " + n, canvas, typeof(Image))).ToArray();
        screen.guide = ui("Guide", canvas);
        text("Guide Text", screen.guide).GetComponent<Text>().text = "A and D change lane, Space jumps, F boosts";
        // Start is a child of the guide, so hiding the guide also hides this button, and a second
        // click on "Start" is refused as inactive.
        button("Start", screen.guide, () => { gm.setIsStart(true); screen.guide.SetActive(false); });
        // Built hidden, so a click on "Ability" is refused until the object is shown again.
        gm.abilityButton = hidden(button("Ability", canvas, player.GetComponent<Ability>().use, typeof(Animation)));
        player.GetComponent<Ability>().abilityUI = gm.abilityButton;
        var ads = manager.GetComponent<admobAds>();
        button("Pause", canvas, ads.Pause);
        button("Realtime", canvas, sun.GetComponent<Sun>().setRealtime);
        button("ShadowsOn", canvas, () => sun.GetComponent<Sun>().setShadow(true));
        button("ShadowsOff", canvas, () => sun.GetComponent<Sun>().setShadow(false));
        button("Delete", canvas, gm.deletePrefs);

        var gui = ui("Panels", canvas);
        var revive = hidden(ui("Revive Panel", gui));
        text("Message", revive);
        var reviveButton = button("Revive", ui("Button", revive), gm.revive);
        // The object is renamed after button() stored it, so clicks still use "Revive", while its
        // object and path name become "1".
        reviveButton.name = "1";
        text("Text", reviveButton);
        screen.reviveTimer = text("Revive Timer", revive).GetComponent<Text>();
        var over = hidden(ui("Game Over Panel", gui));
        screen.Fish = text("Fish", over).GetComponent<Text>();
        screen.Tuna = text("Tuna", over).GetComponent<Text>();
        screen.ScorePoint = text("Result Score", over).GetComponent<Text>();
        screen.Distant = text("Result Distance", over).GetComponent<Text>();
        button("Retry", over, () => manager.GetComponent<SceneLoader>().LoadWait("Game"));
        button("Menu", over, () => manager.GetComponent<SceneParent>().Load("Menu"));
        var panelManager = manager.GetComponent<PanelManager>();
        panelManager.gui = gui;
        // Index 0 is the revive panel and index 1 is the game over panel.
        panelManager.Panels = new List<Panel> { new Panel { panel = revive }, new Panel { panel = over } };

        var setting = manager.GetComponent<SettingManager>();
        setting.sun = sun;
        setting.playerShadow = playerShadow;
        setting.cloudShadow = cloudShadow;

        gm.camera = cam;
        gm.player = player;
        gm.generator = generator;
        gm.generationDestroy = genDestroy;
        // Seven entries: 0, four 60s, then two 100000s.
        gm.distant = new List<int> { 0, 60, 60, 60, 60, 100000, 100000 };
        // Every level starts from these shared defaults, and set then overrides them; for example,
        // "Ice Shelf" ends with lanesGenRate 100 instead of 60 and Teleportation on.
        Level stage(string name, int number, Action<Level> set)
        {
            var l = new Level
            {
                name = name, level = number, reviveCost = 3, Items = true, lanesMax = 3, lanesGenRate = 60, irregularityY = 1.5f,
                irregularityZ = 2, thinIceRate = 8, wiggleX = 0.5f, obstaclesMax = 3, obstaclesGenRate = 12,
                itemsGenRate = new[] { 5, 2, 6, 1, 1, 2 }, overallItemsGenRate = 4, enemyGenRate = 4, hazardsGenRate = 25
            };
            set(l);
            return l;
        }
        // Six stages numbered 1 to 6; only stage 1 leaves Obstacles off.
        gm.levels = new List<Level>
        {
            stage("Ice Shelf", 1, l => { l.Teleportation = true; l.lanesGenRate = 100; }),
            stage("Berg Field", 2, l => l.Obstacles = true),
            stage("Thin Ice", 3, l => l.Obstacles = l.Enemies = l.thinIce = l.wiggle = true),
            stage("Drift", 4, l => l.Obstacles = l.Enemies = l.moving = true),
            stage("Storm", 5, l => l.Obstacles = l.Enemies = l.Hazards = true),
            stage("Open Sea", 6, l => l.Obstacles = l.Enemies = l.thinIce = l.moving = l.Hazards = true),
        };
    }
}
