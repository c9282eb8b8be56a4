// The scene that the engine's editor would hold, built in code: the objects, their scripts and
// the values set on them. Sprites and clips are blank named placeholders.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Scene
{
    /// <summary>
    /// The GameObject constructor adds the object to the scene list; a null parent leaves it at the
    /// root, and the tag defaults to Untagged.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// A blank asset that carries only a name, which is what Show and the printed sound lines read.
    /// </summary>
    static T Named<T>(string name) where T : Object, new() { return new T { name = name }; }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Button(string name, Transform parent, UnityAction action)
    {
        Button b = Make(name, parent).AddComponent<Button>();
        b.onClick.AddListener(action);
        return b;
    }

    static Slider Slider(string name, Transform parent)
    {
        Slider s = Make(name, parent).AddComponent<Slider>();
        // Sliders start full, at 1.
        s.value = 1;
        return s;
    }

    // A dialog: ROOT/PANEL/Image with the message Text first, then buttons each with a Text.
    static GameObject Dialog(string root, string panel, params string[] buttons)
    {
        var go = Make(root);
        Transform image = Make("Image", Make(panel, go.transform).transform).transform;
        Label("Text", image);
        foreach (string b in buttons) {
            // Each button gets a do-nothing listener and a Text child labelled with the button's
            // own name.
            Label("Text", Button(b, image, () => { }).transform, b);
        }
        return go;
    }

    public static void Build()
    {
        // AreaSense below gets both this rig's joint and the camera's transform.
        var rig = Make("CameraRig");
        SliderJoint2D rigJoint = rig.AddComponent<SliderJoint2D>();
        var cam = Make("Camera", rig.transform);
        cam.AddComponent<Camera>();
        cam.transform.localPosition = new Vector3(11.505f, 0, -10);

        // The Player is both named and tagged Player, so Program finds it either way; the speed
        // and jump arrays hold six entries each.
        var playerObject = Make("Player", null, "Player");
        Player player = playerObject.AddComponent<Player>();
        player.player = playerObject.AddComponent<Rigidbody2D>();
        playerObject.AddComponent<Collider2D>();
        player.speeds = new float[] { 1, 1.5f, 2, 2.5f, 3, 3.5f };
        player.jumpForces = new float[] { 5, 6, 7, 8, 9, 10 };
        player.jump = Named<AudioClip>("jump");
        playerObject.transform.position = new Vector2(0, 5);

        // Ground and Wall carry only tags and colliders, as targets for the hit and enter
        // commands.
        Make("Ground", null, "ground").AddComponent<Collider2D>();
        Make("Wall", null, "wall").AddComponent<Collider2D>();

        // The settings canvas is made first so the volume sliders can be its children; it is
        // switched off at the end of Build, which hides them until the menu opens.
        var settingsCanvas = Make("SettingsCanvas");
        SoundManager sm = Make("SoundManager").AddComponent<SoundManager>();
        sm.music = Make("Music", sm.transform).AddComponent<AudioSource>();
        sm.fx = Make("Effects", sm.transform).AddComponent<AudioSource>();
        sm.musicVolSlider = Slider("MusicVolume", settingsCanvas.transform);
        sm.sfxVolSlider = Slider("EffectsVolume", settingsCanvas.transform);

        // MakePrefab takes the dialog out of the scene list, so it is only a template until
        // copied; this one confirm template is shared by the stat rows, the magnet shop and the
        // settings menu.
        GameObject confirm = Dialog("Confirm", "ConfirmMenu", "Accept", "Cancel").MakePrefab();
        var help = Dialog("HelpScreen", "Help", "OK");
        // The picture is added under Help before MakePrefab, which only walks the children present
        // at that point; added afterwards, it would stay in the scene.
        Make("picture", help.transform.Find("Help")).AddComponent<Image>();
        help.MakePrefab();

        // The three clips are shared by both shot templates.
        AudioClip fireClip = Named<AudioClip>("fire"), coinClip = Named<AudioClip>("coin"), coinWallClip = Named<AudioClip>("coinWall");
        Sprite bulletSprite = Named<Sprite>("bullet"), coinSprite = Named<Sprite>("coin");
        // Shots are tagged bullet, which Status counts; every component is added before MakePrefab
        // so each copy carries them.
        var shot = Make("bullet", null, "bullet");
        bullet b = shot.AddComponent<bullet>();
        b.bulletSprite = bulletSprite;
        b.coinSprite = coinSprite;
        b.fire = fireClip;
        b.coin = coinClip;
        b.coinWall = coinWallClip;
        shot.AddComponent<SpriteRenderer>();
        shot.AddComponent<Rigidbody2D>();
        shot.MakePrefab();
        // The anti-gravity shot shares the bullet tag, so Status counts it with the plain shots,
        // and it has no coin sprite of its own.
        var antigravShot = Make("antigravBullet", null, "bullet");
        AntigravBullet ab = antigravShot.AddComponent<AntigravBullet>();
        ab.bulletSprite = Named<Sprite>("antigravBullet");
        ab.fire = fireClip;
        ab.coin = coinClip;
        ab.coinWall = coinWallClip;
        ab.switchGrav = Named<AudioClip>("switchGrav");
        antigravShot.AddComponent<SpriteRenderer>();
        antigravShot.AddComponent<Rigidbody2D>();
        antigravShot.MakePrefab();

        // Types 0 to 2 fire plain shots, type 3 one anti-gravity shot.
        int[] counts = { 3, 5, 1, 1 };
        // Turret i takes entry i of both arrays: turret1 fires 5 shots at an interval of 0.3, and
        // turret2 one shot at 1.
        float[] intervals = { 0.5f, 0.3f, 1, 0.5f };
        var turrets = new Transform[4];
        for (int i = 0; i < 4; i++) {
            var t = Make("turret" + i, null, "turret");
            fire f = t.AddComponent<fire>();
            f.fireCount = counts[i];
            f.fireInterval = intervals[i];
            f.bullet = i < 3 ? shot : antigravShot;
            f.slide = t.AddComponent<SliderJoint2D>();
            f.rigidBody = t.AddComponent<Rigidbody2D>();
            // Turrets tagged turret count in Status only once copies exist, since templates sit
            // outside the scene list; GameLogic gets their transforms.
            turrets[i] = t.MakePrefab().transform;
        }

        // GameLogic lives on StartLine, whose collider makes it a target for enter and leave.
        var startLine = Make("StartLine");
        GameLogic gm = startLine.AddComponent<GameLogic>();
        startLine.AddComponent<Collider2D>();
        // These labels have no parent, so each is a root object.
        gm.scoreText = Label("ScoreText", null);
        gm.moneyText = Label("MoneyText", null);
        gm.highScoreText = Label("HighScoreText", null);
        gm.turretPrefabs = turrets;
        gm.player = playerObject.transform;
        gm.sm = sm;

        var playArea = Make("PlayArea");
        AreaSense area = playArea.AddComponent<AreaSense>();
        playArea.AddComponent<Collider2D>();
        area.cam = rigJoint;
        area.c = cam.transform;
        var doorSensor = Make("DoorSensor");
        DoorScript door = doorSensor.AddComponent<DoorScript>();
        doorSensor.AddComponent<Collider2D>();
        door.door = Make("Door").AddComponent<SliderJoint2D>();
        door.doorSpeed = 3;

        // Five heart slots, Heart1 to Heart5, sit under the HealthDisplay that holds the heart
        // sprite.
        var hearts = Make("Hearts");
        hearts.AddComponent<HealthDisplay>().heart = Named<Sprite>("heart");
        for (int i = 1; i <= 5; i++) {
            Make("Heart" + i, hearts.transform).AddComponent<SpriteRenderer>();
        }

        // The row names are the PlayerPrefs keys that Player.updateStats reads.
        string[] rows = { "speedStats", "jumpHeight", "jumpCount", "LifeCount" };
        // Row i gets entry i of both rows and abilities.
        string[] abilities = { "speed", "jump height", "jump count", "lives" };
        var stats = new statControl[4];
        Sprite grey = Named<Sprite>("greyBox"), yellow = Named<Sprite>("yellowBox");
        for (int i = 0; i < 4; i++) {
            var row = Make(rows[i]);
            // Each row doubles its price per level, from 10 up to 160, over five levels shown by
            // Box1 to Box5; the same stats array later goes to the settings menu.
            statControl s = stats[i] = row.AddComponent<statControl>();
            s.abilityName = abilities[i];
            s.count = 5;
            s.prices = new int[] { 10, 20, 40, 80, 160 };
            s.greyBox = grey;
            s.yellowBox = yellow;
            s.confirmMenuPrefab = confirm;
            s.player = player;
            Label("Price", row.transform);
            for (int j = 1; j <= 5; j++) {
                Make("Box" + j, row.transform).AddComponent<SpriteRenderer>();
            }
            // row is declared inside the loop, so each listener keeps its own row; a click sends
            // onClick to that row's scripts.
            row.AddComponent<Button>().onClick.AddListener(() => row.SendMessage("onClick"));
        }

        var magnetShop = Make("MagnetShop");
        magnetController mc = magnetShop.AddComponent<magnetController>();
        mc.priceText = Label("MagnetPrice", magnetShop.transform);
        mc.confirmMenuPrefab = confirm;
        mc.helpScreenPrefab = help;
        mc.horseShoesprite = Named<Sprite>("horseshoe");
        Button("MagnetButton", magnetShop.transform, mc.showCanvas);

        // The magnet bar starts inactive, so its Slider child is inactive too until the bar is
        // switched on.
        var magnetBar = Make("MagnetBar");
        Make("Slider", magnetBar.transform);
        magnetBar.SetActive(false);
        coinMagnet magnet = Make("CoinMagnet").AddComponent<coinMagnet>();
        magnet.progressBar = magnetBar;
        magnet.slider = magnetBar.transform.Find("Slider");

        Make("Gesture").AddComponent<Gesture>();

        SettingsMenu settings = Make("Settings").AddComponent<SettingsMenu>();
        settings.settingsMenuCanvas = settingsCanvas;
        settings.vm = sm;
        settings.gm = gm;
        settings.stats = stats;
        settings.player = player;
        settings.confirmMenuPrefab = confirm;
        // CloseSettings and DeleteData sit under the settings canvas, so while it is inactive the
        // click command cannot reach them; SettingsButton hangs off the Settings object, which is
        // never deactivated here.
        Button("CloseSettings", settingsCanvas.transform, settings.close);
        Button("DeleteData", settingsCanvas.transform, settings.clearPlayerPrefs);
        Button("SettingsButton", settings.transform, settings.open);
        settingsCanvas.SetActive(false);

        // The info menu follows the same pattern: its close button is hidden with its canvas, and
        // its open button is not.
        infoDisplay info = Make("Info").AddComponent<infoDisplay>();
        info.infoMenuCanvas = Make("InfoCanvas");
        Button("CloseInfo", info.infoMenuCanvas.transform, info.close);
        Button("InfoButton", info.transform, info.open);
        info.infoMenuCanvas.SetActive(false);
    }
}
