// The host's part of each scene: the objects and settings that Unity would load from the scene file,
// built in code. Only what the scripts need; the art is blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The scenes in build order: Application.loadedLevel is the index, Level1 is 2.</summary>
    public static void Register()
    {
        // Registration order is the build order: Menu is 0, Intro 1, Level1 to Level30 are 2 to
        // 31, HighScore 32, Credits 33 and Game Over 34.
        Engine.Register("Menu", BuildMenu);
        Engine.Register("Intro", BuildIntro);
        for (int n = 1; n <= 30; n++)
        {
            // A copy is taken on each pass because a lambda capturing n would see its final value,
            // 31, and every level scene would then build Level31.
            int level = n;
            Engine.Register("Level" + n, () => BuildLevel(level));
        }
        Engine.Register("HighScore", BuildHighScore);
        Engine.Register("Credits", () => { Music(); Obj("CreditsUI").AddComponent<UICreditsManager>(); });
        Engine.Register("Game Over", () => { Music(); Obj("GameOverUI").AddComponent<UIGameOverManager>(); });
    }

    /// <summary>
    /// Untagged is the default, so tag lookups such as Camera.main find only the objects given a
    /// tag here.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y);
        return g;
    }

    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// A 1x1 texture whose only use is its name, which a report prints after "image" or after the
    /// kind of GUI drawing.
    /// </summary>
    static Texture2D Art(string name) => new Texture2D(1, 1) { name = name };

    static GUITexture Image(string name, string texture)
    {
        var image = Obj(name).AddComponent<GUITexture>();
        image.texture = Art(texture);
        return image;
    }

    /// <summary>
    /// Each HUD script shares its object with a Text, which Report prints whenever that text is not
    /// empty.
    /// </summary>
    static T Hud<T>(string name) where T : Component, new()
    {
        var g = Obj(name);
        g.AddComponent<Text>();
        return g.AddComponent<T>();
    }

    /// <summary>
    /// Every scene builds its own Music object; the four clips differ only by name, the word a
    /// report prints after "sound" when a clip is played at a point.
    /// </summary>
    static void Music()
    {
        var g = Obj("Music");
        var sound = g.AddComponent<SoundMusic>();
        sound.Music = g.AddComponent<AudioSource>();
        sound.pickupClip = new AudioClip { name = "pickup" };
        sound.JumpClick = new AudioClip { name = "jump" };
        sound.MatriuskaSon = new AudioClip { name = "matriuska" };
        sound.Ouch = new AudioClip { name = "ouch" };
        g.AddComponent<MyUnitySingleton>();
    }

    static void BuildMenu()
    {
        Music();
        var ui = Obj("MenuUI").AddComponent<UIManagerScript>();
        // A menu button is only an Animator, so whatever the menu script does to it shows up in
        // look as animator parameters.
        Animator Button(string name) => Obj(name).AddComponent<Animator>();
        ui.startButton = Button("StartButton");
        ui.settingsButton = Button("SettingsButton");
        ui.creditsButton = Button("CreditsButton");
        ui.ResumeButton = Button("ResumeButton");
        ui.dialog = Button("SettingsDialog");
        ui.dialog.SetBool("ishiddendlgsettings", true);
        ui.areyousure = Button("AreYouSure");
        // Placed on the menu object, where Run's toggle and slide commands find it with
        // GetComponent.
        var settings = ui.gameObject.AddComponent<MenuControl>();
        settings.SoundButton = Obj("SoundToggle").AddComponent<Toggle>();
        settings.ControlVolumen = Obj("VolumeSlider").AddComponent<Slider>();
    }

    static void BuildIntro()
    {
        Music();
        // GUISkin.GetStyle gives a blank style for any name other than these two, and GUI.Button
        // records the style's name when a button has no text.
        Obj("Intro").AddComponent<Menu>().mainSkin = new GUISkin { customStyles = new[] { new GUIStyle { name = "Play" }, new GUIStyle { name = "Credits" } } };
    }

    static void BuildHighScore()
    {
        Music();
        Hud<HighScore>("HighScore");
        Obj("HighScoreUI").AddComponent<HighScoreGUI>();
    }

    /// <summary>
    /// A one-unit trigger box tagged Pickup, placed at height 1 under the Level object; its Light
    /// starts disabled.
    /// </summary>
    static GameObject Orb(string name, float x, Transform level)
    {
        var g = Obj(name, x, 1, level, "Pickup");
        Box(g, 1, 1, true);
        g.AddComponent<Light>().enabled = false;
        g.AddComponent<Animator>();
        g.AddComponent<Renderer>();
        g.AddComponent<DreamPickup>();
        return g;
    }

    static GameObject Platform(string name, float x, float y)
    {
        var g = Obj(name, x, y, tag: "ground");
        // Ground is layer 8 in LayerMask's list, so a Linecast whose mask has bit 8 set finds
        // these platforms and the floor.
        g.layer = LayerMask.NameToLayer("Ground");
        Box(g, 3, 0.5f);
        return g;
    }

    static GameObject Enemy(string name, float size)
    {
        var g = Obj(name, tag: "Enemy");
        // Pulled out of the scene at once, so the components added after this go onto a template
        // that is never woken or stepped; only Instantiate copies take part.
        Engine.Prefab(g);
        Box(g, size, size);
        g.AddComponent<Animator>();
        g.AddComponent<Renderer>();
        return g;
    }

    static void BuildLevel(int n)
    {
        Music();
        // A floor 40 wide and 1 high, centred at y = -0.5, so its top is at 0 and the one-unit
        // player centred at 0.5 starts resting on it.
        var ground = Obj("Ground", 0, -0.5f, tag: "ground");
        ground.layer = LayerMask.NameToLayer("Ground");
        Box(ground, 40, 1);

        var player = Obj("Player", 0, 0.5f, tag: "Player");
        Box(player, 1, 1);
        // Step divides forces by mass: a force of 400 added before one 0.02 s step raises the
        // velocity by 400 / 4 × 0.02 = 2.
        player.AddComponent<Rigidbody2D>().mass = 4;
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        Obj("groundCheckR", 0.3f, -0.1f, player.transform);
        Obj("groundCheckL", -0.3f, -0.1f, player.transform);
        var control = player.AddComponent<PlayerControl>();

        var cam = Obj("Main Camera", 0, 2, tag: "MainCamera");
        var camera = cam.AddComponent<Camera>();
        var follow = cam.AddComponent<CameraFollow>();
        follow.minXAndY = new Vector2(-12, 2);
        follow.maxXAndY = new Vector2(12, 10);

        var controls = Obj("Controls");
        controls.AddComponent<Keyboard>();
        var buttons = controls.AddComponent<GuiButtons>();
        buttons.dpadButton = Image("JumpButton", "Jump");
        buttons.guiCamera = camera;
        control.dynamicDpad = controls.AddComponent<DynamicDpad>();
        control.dpadGui = Image("Dpad", "Dpad");
        control.dpadKnobGui = Image("DpadKnob", "Knob");

        var level = Obj("Level").AddComponent<Level>();
        level.BigPoint = 100;
        level.SmallPoint = 10;
        level.dreamsobjects = new[] { 4f, 8f, -4f }.Select((x, i) => Orb("Dream" + (i + 1), x, level.transform)).ToArray();

        var score = Hud<Score>("Score");
        Hud<ScoreShadow>("ScoreShadow").guiCopy = score.GetComponent<Text>();
        var timer = Hud<Timer>("Timer");
        Hud<TimerShadow>("TimerShadow").guiCopy = timer.GetComponent<Text>();
        var lives = Image("Lives", "Health3").gameObject.AddComponent<Lives>();
        lives.Health1 = Art("Health1");
        lives.Health2 = Art("Health2");
        lives.Health3 = Art("Health3");
        Hud<LevelLabel>("LevelLabel").TimeShowingLabel = 3;
        Hud<LoadLevelText>("Loading");
        // Only the first level gets a tutorial, with TimeShowingLabel 8 against the level label's
        // 3.
        if (n == 1)
        {
            var tutorial = Hud<tutoriallabel>("Tutorial");
            tutorial.TimeShowingLabel = 8;
            tutorial.GetComponent<Text>().text = "Touch the left half to walk, the lower right to jump. Take the lit dream first!";
        }

        // A trigger 200 wide and 2 high at y = -15, far below the floor, which anything falling
        // off the level reaches.
        var remover = Obj("Remover", 0, -15);
        Box(remover, 200, 2, true);
        remover.AddComponent<Remover>();
        Obj("PlayerLight").AddComponent<FollowPlayer>().offset = new Vector3(0, 0, -1);

        Platform("CirclePlatform", -12, 5).AddComponent<PlatformCircularMotion>().speed = 1;
        var across = Platform("SlidePlatform", 14, 5).AddComponent<PlatformRightLeftMotion>();
        across.moveSpeed = 2;
        across.MarginXLeft = across.MarginXRight = 4;
        var lift = Platform("LiftPlatform", -17, 5).AddComponent<PlatformUpDownMotion>();
        lift.moveSpeed = 2;
        lift.MarginYUp = lift.MarginYDown = 3;

        // Level1 ends here with no enemies; every later level also gets the spawner and the
        // portal.
        if (n < 2)
            return;
        var spawner = Obj("Spawner", 16, 3);
        spawner.AddComponent<Animator>();
        var spawn = spawner.AddComponent<Spawner>();
        spawn.spawnDelay = 3;
        spawn.spawnTime = 8;
        var monster1 = Enemy("Monster1", 1);
        // With a gravity scale of 0, Step adds no gravity to the monsters' velocity.
        monster1.AddComponent<Rigidbody2D>().gravityScale = 0;
        monster1.AddComponent<Monster1Motion>().moveSpeed = 3;
        var monster2 = Enemy("Monster2", 1);
        monster2.AddComponent<Rigidbody2D>().gravityScale = 0;
        monster2.AddComponent<Monster2Motion>().moveSpeed = 2;
        spawn.enemies = new[] { monster1, monster2 };

        var portal = Obj("Portal", -14, 7);
        var wander = portal.AddComponent<SpawnerMotion>();
        wander.minXAndY = new Vector2(-18, 5);
        wander.maxXAndY = new Vector2(-10, 9);
        wander.moveSpeed = 2;
        // The doll is a child of the portal, and the small enemy it holds is another template kept
        // out of the scene.
        var doll = Obj("Doll", -13, 7, portal.transform);
        doll.AddComponent<Animator>();
        var orbit = doll.AddComponent<CircularMotion>();
        orbit.speed = 2;
        orbit.spawnDelay = 4;
        orbit.spawnTime = 7;
        orbit.SmallMatriuska = Enemy("SmallMatriuska", 0.5f);
        orbit.SmallMatriuska.AddComponent<SmallMatriuskaMotion>().moveSpeed = 6;
    }
}
