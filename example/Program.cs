// The start: does the engine's part of the game. It builds in code the objects that the game's
// scene would hold, wired as the inspector would, starts the stand-in engine, then takes a
// user's taps, tilts, drags and the contacts that physics would report as typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Constructing the session resets the static state and launches the game, running its
        // first frame before any command is read.
        Session session = new Session(Console.Out);
        string line;
        // Engine.running is tested before ReadLine, so once a command makes the game quit no
        // further line is consumed; Run has already printed the quit notice.
        while (Engine.running && (line = Console.ReadLine()) != null)
            session.Run(line);
    }
}

/// <summary>One device running the game: its scene and the commands a user types.</summary>
public sealed class Session
{
    /// <summary>
    /// Button objects by name, filled by Button while the menu is built; Tap looks a name up here
    /// and then calls the Menu method of the same name.
    /// </summary>
    readonly TextWriter output;
    readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
    /// <summary>
    /// Every AudioSource made through Source, and below every ParticleSystem made through Effect,
    /// kept so Show can list which are playing or have emitted; Launch empties both before each
    /// build.
    /// </summary>
    readonly List<AudioSource> sources = new List<AudioSource>();
    readonly List<ParticleSystem> effects = new List<ParticleSystem>();
    /// <summary>
    /// References kept from Build, so Show and the commands read the scene without searching for it
    /// by name.
    /// </summary>
    GameObject eventSystem, ship, crashUI, cleaner, asteroid, satelliteVisual;
    GameObject[] canvases, shipParts, shipEffects;
    Menu menu;
    MusicController music;
    ResultUI result;
    Text errorText, inGameScore;
    SpriteRenderer[] crashStars;
    Satellite satellite;
    AudioSource engine, menuMusic, inGameMusic;

    /// <summary>A new device: nothing stored, nobody signed in, then the game is launched.</summary>
    public Session(TextWriter output)
    {
        // Engine is static, so any scene left from an earlier session is shut down first; while
        // nothing is running, Quit only empties its lists.
        this.output = output;
        Engine.Quit();
        // Stored preferences and the Play Games progress, increments and scores are static too;
        // clearing them gives a fresh device with no stored highscore and no achievements.
        PlayerPrefs.DeleteAll();
        PlayGamesPlatform.Progress.Clear();
        PlayGamesPlatform.Steps.Clear();
        PlayGamesPlatform.Scores.Clear();
        PlayGamesPlatform.RefuseSignIn = false;
        // Acceleration of (0, -1, 0) is the reading of a device held upright and still, with
        // gravity along -y; Mouse X at 0 means no drag until a drag command sets it.
        Input.acceleration = new Vector3(0, -1, 0);
        Input.SetAxis("Mouse X", 0);
        Launch();
    }

    /// <summary>
    /// Builds a whole new scene and starts it. Restart calls this after Engine.Quit has dropped the
    /// old scene, so the lists are emptied first, or Show would also report sources and effects of
    /// the old objects.
    /// </summary>
    void Launch()
    {
        buttons.Clear();
        sources.Clear();
        effects.Clear();
        Build();
        // Build runs while the engine is stopped, so Make's SetActive wakes nothing; Launch then
        // sends Awake and OnEnable to every active object, and one frame runs Start and the first
        // Update.
        Engine.Launch();
        Engine.Frame();
    }

    public void Run(string line)
    {
        // ArgumentException carries the messages meant for the user, such as a word that is not a
        // number; it is printed and the session goes on. Other exceptions are not caught here.
        try { Command(line); }
        catch (ArgumentException e) { output.WriteLine(e.Message); }
        // Checked after every command, so whichever command ended the game, the notice follows
        // that command's own output.
        if (!Engine.running) output.WriteLine("the game has quit");
    }

    void Command(string line)
    {
        // Words are split on spaces with empty entries dropped. Rest is everything after the first
        // word, so inner spaces survive: "gui  Play  Again" gives rest "Play  Again".
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line does nothing and, unlike an unknown command, prints nothing.
        if (words.Length == 0) return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "tap": Tap(rest); break;
            case "gui":
                if (!GUILayout.Click(rest)) output.WriteLine("no button on screen: " + rest);
                break;
            // The when guards fix the word count; a command with the wrong count falls through to
            // default and is reported as unknown, so "tilt 0 1" changes nothing.
            case "tilt" when words.Length == 4:
                Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "drag" when words.Length == 2: Input.SetAxis("Mouse X", Number(words[1])); break;
            case "wait" when words.Length == 2:
                // Seconds become frames at 60 per second, rounded: "wait 0.5" runs 30 frames and
                // "wait 0.01" runs 1, while zero or a negative number runs none. The loop stops
                // early if a frame quits the game.
                for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0 && Engine.running; i--) Engine.Frame();
                break;
            case "touch" when words.Length == 3: Touch(words[1], words[2]); break;
            // With two words the same word is tested on both lines: "signin fail" sets
            // RefuseSignIn to true and "signin ok" sets it to false. No frame runs here, so the
            // game only reacts in a later command.
            case "signin" when words[^1] == "ok" || words[^1] == "fail":
                PlayGamesPlatform.RefuseSignIn = words[1] == "fail";
                break;
            // Unlike the constructor, restart keeps PlayerPrefs and the Play Games data, so a
            // stored highscore and earned achievements carry into the new scene; Quit first sends
            // OnApplicationQuit to the old objects.
            case "restart":
                Engine.Quit();
                Launch();
                break;
            case "show": Show(); break;
            default: output.WriteLine("unknown command: " + line.Trim()); break;
        }
    }

    static float Number(string text)
    {
        // The invariant culture makes "0.5" parse the same under every machine locale;
        // NumberStyles.Float allows a sign, a decimal point and an exponent such as "1e-1", but no
        // thousands separators. A failure becomes an ArgumentException, which Run prints.
        if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
            throw new ArgumentException("not a number: " + text);
        return number;
    }

    /// <summary>A tap reaches a button only while it shows and the event system is on.</summary>
    void Tap(string name)
    {
        // A name that was never built by Button is rejected before any reflection is tried.
        if (!buttons.TryGetValue(name, out GameObject button))
        {
            output.WriteLine("unknown button: " + name);
            return;
        }
        // Only the button's own flag and its parent's are checked (the canvas or notification it
        // was made under), not ancestors further up; the event system being off blocks every tap
        // at once.
        if (!button.activeSelf || !button.transform.parent.gameObject.activeSelf || !eventSystem.activeSelf)
        {
            output.WriteLine("not on screen: " + name);
            return;
        }
        // The button's name doubles as the name of a public parameterless Menu method, invoked
        // directly rather than through the engine's message call, so every name passed to Button
        // must match such a method exactly as written.
        typeof(Menu).GetMethod(name).Invoke(menu, null);
        // The Tilt and Touch buttons have the music's listeners beside Menu's.
        if (name == "TiltControls" || name == "TouchControls")
        {
            // These run after Menu's handler has returned.
            music.StartInGameMusic();
            music.PlayGetReady();
        }
    }

    /// <summary>Two objects begin to touch: each gets OnTriggerEnter2D with the other's collider.</summary>
    void Touch(string first, string second)
    {
        // Both names are looked up before anything is sent, so if either object is missing,
        // neither side hears of the contact.
        GameObject a = Find(first), b = Find(second);
        if (a == null || b == null) return;
        // No overlap, distance or layer is tested: any two active objects that both have colliders
        // can be made to touch.
        Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
        if (ca == null || cb == null)
        {
            output.WriteLine("no collider: " + (ca == null ? first : second));
            return;
        }
        // Each side's message carries the other's collider, as a trigger contact would;
        // DontRequireReceiver lets objects with no OnTriggerEnter2D, such as the gate, take it
        // silently.
        a.SendMessage("OnTriggerEnter2D", cb, SendMessageOptions.DontRequireReceiver);
        b.SendMessage("OnTriggerEnter2D", ca, SendMessageOptions.DontRequireReceiver);
    }

    GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null) output.WriteLine("no active object: " + name);
        return found;
    }

    //---------------------------
    //	The scene
    //---------------------------
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true, float x = 0, float y = 0)
    {
        // The parent is set before the position, so the x and y given are world coordinates even
        // for children.
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 0);
        // SetActive comes last; during Build the engine is stopped, so an inactive prefab such as
        // Obstacle is never woken, and Engine.Launch later wakes only what stayed active.
        go.SetActive(active);
        return go;
    }

    AudioSource Source(GameObject go, string clip, float length)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip, length);
        sources.Add(source);
        return source;
    }

    ParticleSystem Effect(GameObject go)
    {
        ParticleSystem effect = go.AddComponent<ParticleSystem>();
        effects.Add(effect);
        return effect;
    }

    static SpriteRenderer Sprite(GameObject go, string sprite)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite(sprite);
        return renderer;
    }

    static Image Image(GameObject go, bool enabled)
    {
        Image image = go.AddComponent<Image>();
        image.enabled = enabled;
        return image;
    }

    void Build()
    {
        // A portrait screen of 1080 by 1920 pixels at 480 dpi, set before any script wakes and
        // reads it.
        Screen.width = 1080;
        Screen.height = 1920;
        Screen.dpi = 480;

        GameObject camera = Make("Main Camera", tag: "MainCamera");
        // The camera starts at y 3000, 10 units in front of the z = 0 plane used by every object;
        // its orthographic size of 10 gives a half-height of 10, so the ship at y 3010 and the
        // asteroid at y 2990 sit on the top and bottom edges of the view.
        camera.transform.position = new Vector3(0, 3000, -10);
        camera.AddComponent<Camera>().orthographicSize = 10;
        camera.AddComponent<CameraController>().height = -4;

        // The cleaner follows the view and switches off what it touches, for the pools to use again.
        cleaner = Make("Cleaner");
        cleaner.AddComponent<Collider2D>();
        cleaner.AddComponent<SimpleFollow>().target = camera;
        // Two disablers for two tags: Cleanable matches copies of the obstacle prefab and Wreckage
        // copies of the wreckage prefab, the tags set just below.
        cleaner.AddComponent<DisableOnTrigger>().triggerTag = "Cleanable";
        cleaner.AddComponent<DisableOnTrigger2D>().triggerTag = "Wreckage";

        BuildShip();

        GameObject blockHit = Make("BlockHitFx");
        // One Fx entry is shared by both blocks, so a hit on either side emits 20 particles from
        // the single BlockHitFx system that Show counts.
        Fx[] blockFx = { new Fx { fx = Effect(blockHit), emitAmount = 20 } };
        // The prefab is built inactive, so it never runs itself and only the cache's copies act.
        // Its root carries the Cleanable tag that the cleaner and Show look for, while its blocks
        // carry Obstacle, the tag the ship's wings react to.
        GameObject obstaclePrefab = Make("Obstacle", tag: "Cleanable", active: false);
        obstaclePrefab.AddComponent<Collider2D>();
        Obstacle obstacle = obstaclePrefab.AddComponent<Obstacle>();
        foreach (string side in new[] { "LeftBlock", "RightBlock" })
        {
            GameObject block = Make(side, obstaclePrefab, "Obstacle");
            block.AddComponent<Collider2D>();
            FxOnTrigger fx = block.AddComponent<FxOnTrigger>();
            fx.effects = blockFx;
            fx.triggerTag = "Ship";
            // Show derives an obstacle's gap as the right block's x minus the left block's x, so
            // each block must stay wired to its matching side.
            if (side == "LeftBlock") obstacle.leftBlock = block; else obstacle.rightBlock = block;
        }
        // The gate between the blocks has only a collider and its GateTrigger tag, no script of
        // its own.
        Make("Gate", obstaclePrefab, "GateTrigger").AddComponent<Collider2D>();

        GameObject wreckagePrefab = Make("Wreckage", tag: "Wreckage", active: false);
        wreckagePrefab.AddComponent<Collider2D>();
        Sprite(wreckagePrefab, "Wreckage");

        asteroid = Make("Asteroid", x: 4, y: 2990);
        Sprite(asteroid, "Asteroid");
        SimpleAsteroidRotation spin = asteroid.AddComponent<SimpleAsteroidRotation>();
        spin.rotationDirection = new Vector3(0, 0, 3);
        spin.rotationSpeed = 20;

        Make("Game").AddComponent<Game>();
        inGameScore = Make("InGameScore", active: false).AddComponent<Text>();
        inGameScore.text = "0";
        Make("ScoreManager").AddComponent<ScoreManager>().scoreText = inGameScore;
        // Four obstacle copies and two wreckage copies are pooled.
        Make("CacheManager").AddComponent<CacheManager>().caches = new[]
        {
            new ObjectCache { prefab = obstaclePrefab, cacheSize = 4 },
            new ObjectCache { prefab = wreckagePrefab, cacheSize = 2 },
        };
        ObstacleSpawner spawner = Make("ObstacleSpawner").AddComponent<ObstacleSpawner>();
        spawner.obstacle = obstaclePrefab;
        // Both offsets are negative in y, the direction the ship's up vector points once BuildShip
        // turns it 180 degrees.
        spawner.offsetBetweenObjects = new Vector2(0, -8);
        spawner.maxDistance = 9;
        spawner.minDistance = 6;
        WreckageController wreckage = Make("WreckageController").AddComponent<WreckageController>();
        wreckage.wreckage = wreckagePrefab;
        wreckage.distanceBetweenObjects = new Vector2(0, -12);

        GameObject satelliteObject = Make("Satellite");
        satellite = satelliteObject.AddComponent<Satellite>();
        satellite.satelliteSpeed = 3;
        satellite.movementDirection = new Vector2(0, 1);
        // The three number sprites are named 2, 3 and 4; while the satellite is active, Show
        // prints the name of whichever sprite sits on its number renderer.
        satellite.numbers = new[] { new Sprite("2"), new Sprite("3"), new Sprite("4") };
        // The visual is a child, so its spin leaves the Satellite object unturned; Show reads the
        // position from the parent and the turn from this child.
        satelliteVisual = Make("SatelliteVisual", satelliteObject);
        Sprite(satelliteVisual, "Satellite").size = new Vector3(2, 2, 0);
        SimpleRotate rotate = satelliteVisual.AddComponent<SimpleRotate>();
        rotate.rotationDir = new Vector3(0, 0, 1);
        rotate.rotationSpeed = 45;
        satellite.numberVisual = Make("SatelliteNumber", satelliteObject).AddComponent<SpriteRenderer>();
        Make("DifficultyController").AddComponent<DifficultyController>().satellite = satellite;

        GameObject musicObject = Make("Music");
        music = musicObject.AddComponent<MusicController>();
        music.menuSource = menuMusic = Source(Make("MenuMusic", musicObject), "MenuTheme", 600);
        // In-game music starts on an inactive object, so its source is not live until something
        // switches that object on.
        music.inGameSource = inGameMusic = Source(Make("InGameMusic", musicObject, active: false), "InGameTheme", 600);
        music.getReady = Source(Make("GetReady", musicObject), "GetReady", 1.5f);

        Make("Stats").AddComponent<Stats>().guiColor = new Color(1, 1, 1, 1);
        Make("GPSMenu").AddComponent<GPSMenu>();

        BuildMenu();

        GameObject crash = Make("UIController");
        UIController ui = crash.AddComponent<UIController>();
        ui.uiCrash = crashUI = Make("CrashUI", crash, active: false);
        // Three crash stars each start with the LockedStar sprite; uiUnlockedStar is the sprite
        // handed over for swapping, and Show lists the stars' sprite names in order.
        ui.uiStars = crashStars = Enumerable.Range(1, 3).Select(i => Sprite(Make("CrashStar" + i, crashUI), "LockedStar")).ToArray();
        ui.uiUnlockedStar = new Sprite("UnlockedStar");
    }

    void BuildShip()
    {
        ship = Make("Ship", tag: "Ship", y: 3010);
        // Turned 180 degrees about z, so the ship's up vector points down the y axis; Show reports
        // the heading as localEulerAngles.z.
        ship.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
        ship.AddComponent<Collider2D>();
        Source(ship, "ShipSounds", 0);
        ShipController controller = ship.AddComponent<ShipController>();
        ShipFxController fx = ship.AddComponent<ShipFxController>();
        ShipMultiplierController multiplier = ship.AddComponent<ShipMultiplierController>();
        ShipDamageController damage = ship.AddComponent<ShipDamageController>();
        damage.animator = ship.AddComponent<Animator>();

        GameObject engineObject = Make("Engine", ship);
        engine = Source(engineObject, "Engine", 600);
        engineObject.AddComponent<EngineSound>();

        // Order matters: indexes 0 to 6 are wired to the damage controller's fields below, so this
        // array and those assignments must change together.
        shipParts = new[] { "LeftWingPart", "RightWingPart", "LeftSide", "RightSide", "Front", "Top", "Cockpit" }
            .Select(part => Make(part, ship)).ToArray();
        // The hull sprite goes first; Show's visible flag reads element 0, so it reflects the hull
        // only.
        controller.shipVisualComponents = new[] { Sprite(ship, "Hull") }
            .Concat(shipParts.Select(part => Sprite(part, part.name))).ToArray();
        damage.leftWing = shipParts[0];
        damage.rightWing = shipParts[1];
        damage.leftSide = shipParts[2];
        damage.rightSide = shipParts[3];
        damage.front = shipParts[4];
        damage.top = shipParts[5];
        damage.cockpit = shipParts[6];
        damage.leftWingFX = Make("LeftWingFX", ship, active: false);
        damage.rightWingFX = Make("RightWingFX", ship, active: false);
        damage.topFX = Make("TopFX", ship, active: false);

        controller.explosionFx = Make("Explosion", ship, active: false);
        multiplier.multiplierFX = Make("MultiplierFX", ship);
        // The effect objects Show lists while active; all but MultiplierFX start switched off.
        shipEffects = new[] { damage.leftWingFX, damage.rightWingFX, damage.topFX, controller.explosionFx, multiplier.multiplierFX };
        controller.explosionSound = new AudioClip("Explosion", 1.5f);
        controller.engineSource = engine;
        controller.shipMovementSpeed = 6;
        controller.shipTurnSpeed = 60;

        GameObject trail = Make("Trail", ship);
        TrailRenderer trailRenderer = trail.AddComponent<TrailRenderer>();
        trailRenderer.time = 0.4f;
        GameObject flame = Make("EngineFlame", ship);
        fx.trailRenderers = new[] { trailRenderer };
        fx.particleSystems = new[] { Effect(flame) };

        multiplier.engineTrailFX = trail;
        multiplier.engineFlameFX = new[] { flame };
        multiplier.multiplierActivationSound = new AudioClip("Multiplier", 0.5f);

        // Makes LeftWing and RightWing, each with LeftSparks or RightSparks below it; both the
        // collision script and the sparks react only to the Obstacle tag carried by the blocks,
        // not to the gate.
        foreach (Side side in new[] { Side.Left, Side.Right })
        {
            GameObject wing = Make(side + "Wing", ship);
            wing.AddComponent<Collider2D>();
            ShipWingCollision collision = wing.AddComponent<ShipWingCollision>();
            collision.shipMultiplierController = multiplier;
            collision.damageController = damage;
            collision.windSide = side;
            collision.triggerTag = "Obstacle";
            SparkFxTrigger sparks = wing.AddComponent<SparkFxTrigger>();
            sparks.sparkFx = Effect(Make(side + "Sparks", wing));
            sparks.triggerTag = "Obstacle";
        }
    }

    GameObject Button(string name, GameObject canvas, bool active = true)
    {
        // Registers the button under its name for Tap; a second button built with the same name
        // would replace the first in the dictionary.
        GameObject button = Make(name, canvas, active: active);
        buttons[name] = button;
        return button;
    }

    void BuildMenu()
    {
        // One object carries both ResultUI and Menu, and the GPS controller's signal below is sent
        // to this same object.
        GameObject menuObject = Make("Menu", tag: "Menu");
        Source(menuObject, "MenuSounds", 0);
        result = menuObject.AddComponent<ResultUI>();
        menu = menuObject.AddComponent<Menu>();
        menu.menuAnim = menuObject.AddComponent<Animator>();
        menu.resultUI = result;
        menu.buttonClickSound = new AudioClip("ButtonClick", 0.2f);
        menu.newHighscoreSound = new AudioClip("NewHighscore", 2);

        menu.menuCanvas = Make("MenuCanvas");
        // Button names must match Menu's public method names exactly as written, since Tap invokes
        // them by name.
        Button("StartGame", menu.menuCanvas);
        menu.logIn = Button("LogIn", menu.menuCanvas);
        // SignOut starts hidden and LogIn shown; Show reports whichever of the two is active.
        menu.signOut = Button("SignOut", menu.menuCanvas, false);
        Button("ShowAchievements", menu.menuCanvas);
        Button("ShowLeadearboards", menu.menuCanvas);
        Button("QuitGame", menu.menuCanvas);

        menu.tutorialCanvas = Make("TutorialCanvas");
        Button("TiltControls", menu.tutorialCanvas);
        Button("TouchControls", menu.tutorialCanvas);

        menu.resultCanvas = Make("ResultCanvas");
        result.resultScoreText = Make("ResultScore", menu.resultCanvas).AddComponent<Text>();
        result.resultHighscoreText = Make("ResultHighscore", menu.resultCanvas).AddComponent<Text>();
        // NewHighscore starts inactive with its image enabled, so its active flag alone decides
        // whether it shows, and Show reports that flag.
        result.newHighscoreImg = Image(Make("NewHighscore", menu.resultCanvas, active: false), true);
        result.medalImage = Image(Make("Medal", menu.resultCanvas), true);
        result.medals = new[] { new Sprite("Bronze"), new Sprite("Silver"), new Sprite("Gold"), new Sprite("Platinum") };
        // Five result stars start with their images disabled; Show counts how many are enabled.
        result.stars = Enumerable.Range(1, 5).Select(i => Image(Make("Star" + i, menu.resultCanvas), false)).ToArray();
        // The result screen shares the in-game score text made in Build, which is why Build
        // creates it before calling BuildMenu.
        result.inGameScoreText = inGameScore;
        Button("Retry", menu.resultCanvas);
        Button("MainMenu", menu.resultCanvas);
        Button("SubmitScoreToLeaderboards", menu.resultCanvas);

        // The event system object is the single switch Tap checks before any button can be
        // reached.
        menu.eventSystem = eventSystem = Make("EventSystem");
        menu.notification = Make("Notification", active: false);
        menu.errorNotification = errorText = Make("ErrorText", menu.notification).AddComponent<Text>();
        // HideError sits under Notification, which starts inactive, so a tap on it is refused
        // until the notification is shown.
        Button("HideError", menu.notification);
        // Show lists the active canvases in this order.
        canvases = new[] { menu.menuCanvas, menu.tutorialCanvas, menu.resultCanvas, menu.notification };

        TheGPSController gps = Make("TheGPSController").AddComponent<TheGPSController>();
        // The GPS controller's sign-in signals go to the Menu object under the action name
        // LogInSuccessful.
        gps.logInSuccessfullSignals = new SignalSender
        {
            receivers = new[] { new ReceiverItem { receiver = menuObject, action = "LogInSuccessful" } },
        };
    }

    //---------------------------
    //	What the screen shows
    //---------------------------
    static string F(float value) { return (Math.Round(value, 2, MidpointRounding.AwayFromZero) + 0.0).ToString("0.##", CultureInfo.InvariantCulture); }
    static string YesNo(bool value) { return value ? "yes" : "no"; }

    /// <summary>
    /// Builds every line first, then prints them together. Numbers go through F, which rounds to
    /// two places away from zero and adds 0.0 so a value rounding to negative zero prints as 0;
    /// "0.##" drops trailing zeros, so 12.5 prints as 12.5 and 3 as 3.
    /// </summary>
    void Show()
    {
        List<string> lines = new List<string>();
        lines.Add("state: " + Game.GetGameState());
        lines.Add("difficulty: " + Game.GetDifficulty());
        lines.Add("controls: " + Game.GetInputScheme());
        lines.Add("canvases: " + string.Join(" ", canvases.Where(c => c.activeSelf).Select(c => c.name)));
        lines.Add("event system: " + (eventSystem.activeSelf ? "on" : "off"));
        lines.Add("error: " + errorText.text);
        // Both flags are joined, so the line shows LogIn, SignOut, both run together, or nothing,
        // as the two objects stand.
        lines.Add("account button: " + (menu.logIn.activeSelf ? "LogIn" : "") + (menu.signOut.activeSelf ? "SignOut" : ""));
        lines.Add("score: " + inGameScore.text + (inGameScore.gameObject.activeSelf ? " (shown)" : " (hidden)"));
        lines.Add("result: score " + result.resultScoreText.text + ", highscore " + result.resultHighscoreText.text
            + ", medal " + (result.medalImage.sprite == null ? "none" : result.medalImage.sprite.name)
            + ", stars " + result.stars.Count(s => s.enabled) + ", new highscore " + YesNo(result.newHighscoreImg.gameObject.activeSelf));
        // Reads the stored value directly; it is 0 while nothing has been stored.
        lines.Add("highscore stored: " + PlayerPrefs.GetInt("Highscore"));
        lines.Add("crash ui: " + (crashUI.activeSelf ? "shown" : "hidden") + ", stars " + string.Join(" ", crashStars.Select(s => s.sprite.name)));

        ShipController controller = ship.GetComponent<ShipController>();
        lines.Add("ship: x " + F(ship.transform.position.x) + ", y " + F(ship.transform.position.y)
            + ", heading " + F(ship.transform.localEulerAngles.z) + ", crashed " + YesNo(controller.bIsCrashed)
            + ", visible " + YesNo(controller.shipVisualComponents[0].enabled));
        lines.Add("ship parts: " + string.Join(" ", shipParts.Where(p => p.activeSelf).Select(p => p.name)));
        lines.Add("ship effects: " + string.Join(" ", shipEffects.Where(e => e.activeSelf).Select(e => e.name)));
        lines.Add("multiplier: " + (ScoreManager.MultiplierIsActive ? "x2" : "x1"));
        // Camera.main is the camera tagged MainCamera in Build.
        lines.Add("camera y: " + F(Camera.main.transform.position.y));
        lines.Add("background: asteroid turned " + F(asteroid.transform.localEulerAngles.z) + ", satellite turned " + F(satelliteVisual.transform.localEulerAngles.z)
            + ", cleaner y " + F(cleaner.transform.position.y));
        lines.Add("screen: " + (Screen.sleepTimeout == SleepTimeout.NeverSleep ? "kept awake" : "may sleep"));
        // Each object found with the Cleanable tag is read through its Obstacle component, the tag
        // the obstacle prefab and its copies carry.
        lines.Add("obstacles: " + string.Join(" ", GameObject.FindGameObjectsWithTag("Cleanable").Select(o => o.GetComponent<Obstacle>())
            .Select(o => "(x " + F(o.transform.position.x) + ", y " + F(o.transform.position.y) + ", gap " + F(o.rightBlock.transform.position.x - o.leftBlock.transform.position.x) + ")")));
        lines.Add("wreckage: " + string.Join(" ", GameObject.FindGameObjectsWithTag("Wreckage")
            .Select(w => "(y " + F(w.transform.position.y) + ", turned " + F(w.transform.localEulerAngles.z) + ")")));
        GameObject satelliteObject = satellite.gameObject;
        lines.Add("satellite: " + (satelliteObject.activeSelf ? "y " + F(satelliteObject.transform.position.y) + ", number " + satellite.numberVisual.sprite.name : "none"));
        lines.Add("audio playing: " + string.Join(" ", sources.Where(s => s.isPlaying).Select(s => s.clip.name)));
        lines.Add("volume: engine " + F(engine.volume) + ", menu music " + F(menuMusic.volume) + ", in-game music " + F(inGameMusic.volume));
        // Only effects that have emitted at least once are listed, each with its emitted count.
        lines.Add("particles: " + string.Join(" ", effects.Where(e => e.emitted > 0).Select(e => e.gameObject.name + " " + e.emitted)));
        // Engine.Frame clears GUI.labels before sending OnGUI, so only the last frame's labels
        // appear.
        lines.Add("gui: " + string.Join(" | ", GUI.labels));

        // Launch resets Social.Active to null, so until the game sets a PlayGamesPlatform this
        // line shows not signed in and an empty ui.
        PlayGamesPlatform games = Social.Active as PlayGamesPlatform;
        lines.Add("play games: signed in " + YesNo(games != null && games.authenticated) + ", ui " + (games == null ? "" : games.openedUI));
        // Achievement progress is printed through F as a float; increments and scores are printed
        // as stored.
        lines.Add("achievements: " + string.Join(" ", PlayGamesPlatform.Progress.Select(p => p.Key + " " + F((float)p.Value))));
        lines.Add("increments: " + string.Join(" ", PlayGamesPlatform.Steps.Select(p => p.Key + " " + p.Value)));
        lines.Add("leaderboards: " + string.Join(" ", PlayGamesPlatform.Scores.Select(p => p.Key + " " + p.Value)));
        foreach (string shown in lines) output.WriteLine(shown);
    }
}
