// The stand-in Unity player's scenes: what each scene of the game holds for its scripts — its objects, their
// scripts and the inspector data Unity would keep in the scene file. No game logic: the scripts do the rest.
// Unassigned art is a blank placeholder: each null Texture, Texture2D, GUIStyle, GUISkin and AudioSource field
// of a scene's scripts gets one named after the field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Scenes
{
    /// <summary>
    /// Every MonoBehaviour created through Add during the scene build in progress; each build
    /// starts a new list so Placeholders sees only that scene's scripts.
    /// </summary>
    static List<MonoBehaviour> scripts = new List<MonoBehaviour>();

    public static void Register()
    {
        // These are the names a scene load can find; each builder runs again on every load, so a
        // scene's objects start fresh each time.
        Add("Main", MainMenu);
        Add("SelectCar", SelectCar);
        Add("SelectLevel", SelectLevel);
        Add("PreSelectLevel", PreSelectLevel);
        Add("Options", () => Script<OptionsScript>("Options"));
        Add("SelectRaceType", () => Script<SelectRaceTypeScript>("SelectRaceType"));
        Add("SingleRace", SingleRace);
        Add("Career", Career);
        Add("SelectTrack", SelectTrack);
        Add("SelectCareerLevel", SelectCareerLevel);
        Add("Upgrades", Upgrades);
        Add("Results", Results);
        // Track scenes "0" to "13" all use the same builder, so every track has the same layout.
        for (int track = 0; track < 14; track++) Add(track.ToString(), Track);
    }

    static void Add(string name, Action build) => Host.RegisterScene(name, () =>
    {
        scripts = new List<MonoBehaviour>();
        build();
        // Placeholders run after the builder, so only fields it left null are filled; the loop
        // walks a copy because filling an AudioSource field creates a component through Add, which
        // appends MonoBehaviours to scripts.
        foreach (MonoBehaviour script in scripts.ToList()) Placeholders(script);
    });

    static void Placeholders(MonoBehaviour script)
    {
        // As in Unity's serialization, only public instance fields not marked NonSerialized are
        // looked at, and only those still null.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsDefined(typeof(NonSerializedAttribute), false) && f.GetValue(script) == null))
        {
            // The field type must match exactly; a field of any other type, a subclass included,
            // stays null.
            Type type = field.FieldType;
            // A null Texture field called, say, Icon gets a 64 by 64 Texture2D named Icon, which
            // is the name Look and the log print.
            if (type == typeof(Texture) || type == typeof(Texture2D)) field.SetValue(script, Blank(field.Name));
            else if (type == typeof(GUIStyle)) field.SetValue(script, new GUIStyle { name = field.Name });
            else if (type == typeof(GUISkin))
                field.SetValue(script, new GUISkin
                {
                    name = field.Name,
                    window = new GUIStyle { name = field.Name + ".window" },
                    label = new GUIStyle { name = field.Name + ".label" },
                    button = new GUIStyle { name = field.Name + ".button" },
                });
            else if (type == typeof(AudioSource)) field.SetValue(script, Add<AudioSource>(Make(field.Name, script.transform)));
        }
    }

    /// <summary>
    /// The parent is set before the position, so the position is local: relative to the parent when
    /// there is one, in the world when there is none.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, Vector3 position = default, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// Only components made through here reach Placeholders; a script added with AddComponent
    /// directly gets no placeholders.
    /// </summary>
    static T Add<T>(GameObject go) where T : Component
    {
        T component = go.AddComponent<T>();
        if (component is MonoBehaviour script) scripts.Add(script);
        return component;
    }

    /// <summary>
    /// A root object at the origin, named as given, holding a single script.
    /// </summary>
    static T Script<T>(string name) where T : MonoBehaviour => Add<T>(Make(name));

    static Texture2D Blank(string name) => new Texture2D(64, 64) { name = name };

    /// <summary>
    /// Names are numbered from 0: Art&lt;Texture2D&gt;("Number", 10) gives Number0 to Number9. The
    /// cast through Texture lets T be Texture or Texture2D.
    /// </summary>
    static List<T> Art<T>(string name, int count) where T : Texture =>
        Enumerable.Range(0, count).Select(i => (T)(Texture)Blank(name + i)).ToList();

    /// <summary>
    /// A GUITexture showing a blank texture, so Look can list it as "GUITexture Background shows
    /// Background".
    /// </summary>
    static GUITexture Background()
    {
        GUITexture background = Add<GUITexture>(Make("Background"));
        background.texture = Blank("Background");
        return background;
    }

    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Solid unless trigger is passed; Player's "enter" needs a trigger, and "hit", "stay" and
    /// "leave" need a solid box.
    /// </summary>
    static Collider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        Collider box = Add<Collider>(go);
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    // The cars shown in a menu, inactive until the script shows one; each has its four wheels.
    static GameObject[] MenuCars(int count) => Enumerable.Range(0, count).Select(i =>
    {
        GameObject car = Make("Car" + i);
        // The wheels are children named WheelFL to WheelRR, each with a renderer; the car object
        // itself has none.
        foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" }) Add<Renderer>(Make(wheel, car.transform));
        return Inactive(car);
    }).ToArray();

    static void MainMenu()
    {
        JukeboxScript jukebox = Script<JukeboxScript>("Jukebox");
        jukebox.AudioSourceMenuBackgroundMusic = Add<AudioSource>(Make("MenuBackgroundMusic", jukebox.transform));
        jukebox.AudioSourceMenuBackgroundMusic.volume = 0;
        MainScript main = Script<MainScript>("MainMenu");
        main.Jukebox = jukebox;
        main.ListOfMyAd1Images = Art<Texture>("MyAd1Image", 6);
        main.ListOfMyAd2Images = Art<Texture>("MyAd2Image", 3);
        main.ListOfMyAd2GameAddresses = new List<string>
        {
            "market://details?id=com.telnevo.motorcyclechallenge",
            "market://details?id=com.telnevo.rallycross",
            "market://details?id=com.telnevo.racingrc",
        };
    }

    static void SelectCar()
    {
        SelectCarScript menu = Script<SelectCarScript>("SelectCar");
        menu.GUITextureBackgroundImage = Background();
        menu.ArrayOfCars = MenuCars(5);
        menu.ListOfCarPriceTextures = Art<Texture2D>("CarPrice", 5);
        menu.ListOfNumberTextures = Art<Texture2D>("Number", 10);
        menu.ListOfInfoTextures = Art<Texture2D>("Info", 5);
        menu.ListOfLockTextures = Art<Texture2D>("Lock", 2);
    }

    static void SelectLevel()
    {
        SelectLevelScript menu = Script<SelectLevelScript>("SelectLevel");
        menu.ListOfLevelImages = Art<Texture>("Level", 14);
        menu.ListOfRatingStarsTextures = Art<Texture>("Stars", 4);
    }

    static void PreSelectLevel()
    {
        PreSelectLevelScript menu = Script<PreSelectLevelScript>("PreSelectLevel");
        menu.ListOfMyAdImages = Art<Texture>("MyAdImage", 3);
    }

    static void SingleRace()
    {
        SingleRaceScript menu = Script<SingleRaceScript>("SingleRace");
        menu.GUITextureBackgroundImage = Background();
        menu.ArrayOfCars = MenuCars(4);
        menu.ListOfNumberTextures = Art<Texture2D>("Number", 10);
        menu.ListOfInfoTextures = Art<Texture2D>("Info", 5);
        menu.ListOfCarPriceTextures = Art<Texture2D>("CarPrice", 4);
        menu.ListOfLockTextures = Art<Texture2D>("Lock", 2);
    }

    static void Career()
    {
        CareerScript menu = Script<CareerScript>("Career");
        menu.GUITextureBackgroundImage = Background();
        menu.ArrayOfCars = MenuCars(4);
        menu.ListOfNumberTextures = Art<Texture2D>("Number", 10);
        menu.ListOfInfoTextures = Art<Texture2D>("Info", 5);
        menu.ListOfCarPriceTextures = Art<Texture2D>("CarPrice", 4);
        menu.ListOfLockTextures = Art<Texture2D>("Lock", 2);
    }

    static void SelectTrack()
    {
        SelectTrackScript menu = Script<SelectTrackScript>("SelectTrack");
        menu.GUITextureBackgroundImage = Background();
        menu.ListOfTrackTextures = Art<Texture>("Track", 3);
        menu.ListOfInfoBoardTextures = Art<Texture>("RaceModeInfoBoard", 3);
        menu.ListOfInfoTextures = Art<Texture>("Info", 2);
        menu.ListOfLockTextures = Art<Texture>("Lock", 2);
    }

    static void SelectCareerLevel()
    {
        SelectCareerLevelScript menu = Script<SelectCareerLevelScript>("SelectCareerLevel");
        menu.GUITextureBackgroundImage = Background();
        menu.ListOfCareerLevelInfoTextures = Art<Texture2D>("CareerLevelInfo", 8);
        menu.ListOfLevelImageTextures = Art<Texture2D>("CareerLevel", 8);
        menu.ListOfInfoTextures = Art<Texture2D>("Info", 2);
        menu.ListOfLockTextures = Art<Texture2D>("Lock", 2);
    }

    static void Upgrades()
    {
        UpgradesScript menu = Script<UpgradesScript>("Upgrades");
        menu.GUITextureBackgroundImage = Background();
        menu.ArrayOfCars = MenuCars(4);
        menu.ListOfNumberTextures = Art<Texture2D>("Number", 10);
        menu.ListOfHighSpeedTextures = Art<Texture2D>("HighSpeed", 5);
        menu.ListOfAccelerationTextures = Art<Texture2D>("Acceleration", 5);
        menu.ListOfHandlingTextures = Art<Texture2D>("Handling", 5);
        menu.ListOfBoostDurationTextures = Art<Texture2D>("BoostDuration", 5);
        menu.ListOfInfoTextures = Art<Texture2D>("Info", 3);
    }

    static void Results()
    {
        ResultsScript menu = Script<ResultsScript>("Results");
        menu.ListOfNumberTextures = Art<Texture2D>("Number", 10);
        // After Number0 to Number9 the colon lands at index 10, so digit d stays at index d.
        menu.ListOfNumberTextures.Add(Blank("Colon"));
        menu.ListOfRankingStarsTextures = Art<Texture2D>("Stars", 4);
        menu.ListOfResultTextures = Art<Texture2D>("Result", 2);
    }

    // A track runs along z; the cars start on the road before the start line.
    static void Track()
    {
        LapTimeManagerScript manager = Script<LapTimeManagerScript>("LapTimeManager");
        manager.AudiosSourceRaceBackgroundMusic = Add<AudioSource>(Make("RaceBackgroundMusic", manager.transform));
        manager.AudiosSourceRaceBackgroundMusic.volume = 0; // faded in by the script
        // Five player cars, Car0 to Car4, and five ghosts, all inactive; each ghost starts hidden,
        // 1.2 left of the cars' start point.
        manager.ArrayOfPlayerCarGameObjects = Enumerable.Range(0, 5).Select(RaceCar).ToArray();
        manager.ArrayOfCarGhostGameObjects = Enumerable.Range(0, 5).Select(i =>
        {
            GameObject ghost = Make("Ghost" + i, null, new Vector3(-1.2f, 1, 0));
            Add<Renderer>(ghost).enabled = false; // shown when a ghost run starts
            Add<CarGhostScript>(ghost);
            return Inactive(ghost);
        }).ToArray();
        // This object holds the CameraScript that Look searches for.
        Script<CameraScript>("Main Camera");

        TouchInputScript touch = Script<TouchInputScript>("TouchInput");
        foreach (string button in new[] { "ButtonBrake", "ButtonGas", "ButtonArrowLeft", "ButtonArrowRight" })
            HudTexture(button, touch.transform, 80, 80).texture = Blank(button);
        // Find works here because the buttons were just made; in Unity a GUITexture's position is
        // a fraction of the screen, so these put the arrows side by side at the bottom left.
        GameObject.Find("ButtonArrowLeft").transform.position = new Vector3(0.01f, 0.01f, 0);
        GameObject.Find("ButtonArrowRight").transform.position = new Vector3(0.13f, 0.01f, 0);

        Transform hud = Make("GUITextures").transform;
        Transform raceTime = Make("RaceTimeDigits", hud).transform;
        // The race time reads minutes, colon, two second digits, colon and tenths; each holder has
        // one child per value, so TensOfSeconds has only 0 to 5.
        Digits("Minutes", raceTime, 10);
        HudTexture("DoublePointFirst", raceTime);
        Digits("TensOfSeconds", raceTime, 6);
        Digits("OnesOfSeconds", raceTime, 10);
        HudTexture("DoublePointSecond", raceTime);
        Digits("OneTenthOfSeconds", raceTime, 10);
        Transform health = Make("HealthDigits", hud).transform;
        // Hundreds is a single texture with no digit children, while Tens and Ones have 0 to 9.
        HudTexture("Hundreds", health);
        Digits("Tens", health, 10);
        Digits("Ones", health, 10);
        HudTexture("Percent", health);
        foreach (string label in new[] { "LabelGameOver", "LabelHealth", "LabelTargetTime", "LabelTargetTimeValue" }) HudTexture(label, hud, 160, 32);

        // Centred at z 900 and 2000 long, the road spans z -100 to 1900 with its top at y 0.5; the
        // start line at z 5, the finish at 500 and the lava from 690 to 710 all lie on it.
        Box(Make("Road", null, new Vector3(0, 0, 900), "Road"), new Vector3(20, 1, 2000));
        // Start and finish lines are triggers, reached with "enter"; the road is solid.
        Box(Add<StartLineScript>(Make("StartLine", null, new Vector3(0, 1, 5))).gameObject, new Vector3(20, 4, 1), true);
        Box(Add<FinishLineScript>(Make("FinishLine", null, new Vector3(0, 1, 500))).gameObject, new Vector3(20, 4, 1), true);
        // Lava is 1.1 high around y 0.05, so its top at 0.6 stands 0.1 above the road; its tag is
        // the one the damage-taking wheels check under their ray.
        Box(Make("Lava", null, new Vector3(0, 0.05f, 700), "Lava"), new Vector3(20, 1.1f, 20));

        // The barrel is a solid 1 by 1 by 1 box at z 100, so "hit Barrel" reaches it; its
        // explosion emitter is a child.
        BarrelExplosionScript barrel = Add<BarrelExplosionScript>(Make("Barrel", null, new Vector3(0, 1, 100)));
        Add<Renderer>(barrel.gameObject);
        Box(barrel.gameObject, new Vector3(1, 1, 1));
        barrel.Explosion = Add<ParticleEmitter>(Make("BarrelExplosion", barrel.transform));

        // The nitro pickup at z 50 is a trigger tagged Nitro, with its holder as a child.
        NitroScript nitro = Add<NitroScript>(Make("Nitro", null, new Vector3(0, 1, 50), "Nitro"));
        Box(nitro.gameObject, new Vector3(1, 1, 1), true);
        nitro.NitroHolder = Add<Renderer>(Make("NitroHolder", nitro.transform)).transform;

        Add<Renderer>(Add<CoinBoostScript>(Make("Coin", null, new Vector3(0, 1, 60))).gameObject);
        Add<Renderer>(Script<RotatingScript>("Windmill").gameObject).transform.position = new Vector3(8, 3, 300);

        Transform waypoints = Script<WaypointsScript>("Waypoints").transform;
        // Waypoints are made in the order 2, 0, 3, 1, so the children's order is not their names'
        // order; each sits at z 150 times its number, from 0 to 450.
        foreach (string number in new[] { "2", "0", "3", "1" }) Make(number, waypoints, new Vector3(0, 1, 150 * int.Parse(number)));
    }

    /// <summary>
    /// pixelInset holds only a size, at the origin; digits default to 24 by 32.
    /// </summary>
    static GUITexture HudTexture(string name, Transform parent, float width = 24, float height = 32)
    {
        GUITexture texture = Add<GUITexture>(Make(name, parent));
        texture.pixelInset = new Rect(0, 0, width, height);
        return texture;
    }

    /// <summary>
    /// The holder is itself a GUITexture named as given, and its children are named "0" up to count
    /// - 1.
    /// </summary>
    static void Digits(string name, Transform parent, int count)
    {
        Transform holder = HudTexture(name, parent).transform;
        for (int digit = 0; digit < count; digit++) HudTexture(digit.ToString(), holder);
    }

    // A player's car: its body, four wheel colliders, the visible wheels and the loose wheels that fly off,
    // the dust, nitro and explosion emitters.
    static GameObject RaceCar(int index)
    {
        // Each car starts at (0, 1, 0), inactive and tagged Player, with a rigidbody and a solid 2
        // by 1 by 4 box.
        GameObject car = Make("Car" + index, null, new Vector3(0, 1, 0), "Player");
        Add<Rigidbody>(car);
        Box(car, new Vector3(2, 1, 4));
        CarScript script = Add<CarScript>(car);
        Transform body = car.transform;

        // Each corner gets a collider and a visible wheel at the same local point; with the car at
        // y 1 the wheel is at 0.8, and the damage ray of 0.2 suspension plus 0.35 radius reaches
        // 0.25, below the road top at 0.5.
        WheelCollider Wheel(string corner, float x, float z)
        {
            WheelCollider collider = Add<WheelCollider>(Make("WheelCollider" + corner, body, new Vector3(x, -0.2f, z)));
            collider.radius = 0.35f;
            collider.suspensionDistance = 0.2f;
            GameObject wheel = Make("Wheel" + corner, body, new Vector3(x, -0.2f, z));
            Add<Renderer>(wheel);
            // Corners ending in R, FR and RR, get the damage-taking alignment, which Look reads as
            // front and rear tyres; FL and RL get the plain one.
            WheelAlignmentNoDamage alignment = corner.EndsWith("R") ? Add<WheelAlignmentWithDamage>(wheel) : Add<WheelAlignmentNoDamage>(wheel);
            alignment.CorrespondingCollider = collider;
            // The loose wheel and the damage dust of each corner are assigned to no field here.
            Add<Renderer>(Make("Wheel" + corner + "Prefab", body, new Vector3(x, -0.2f, z)));
            Add<ParticleEmitter>(Make("WheelDamageDust" + corner, body));
            return collider;
        }

        script.WheelColliderFL = Wheel("FL", -0.8f, 1.3f);
        script.WheelColliderFR = Wheel("FR", 0.8f, 1.3f);
        script.WheelColliderRL = Wheel("RL", -0.8f, -1.3f);
        script.WheelColliderRR = Wheel("RR", 0.8f, -1.3f);
        script.WheelDustFL = Add<ParticleEmitter>(Make("WheelDustFL", body));
        script.WheelDustFR = Add<ParticleEmitter>(Make("WheelDustFR", body));
        script.WheelDustRL = Add<ParticleEmitter>(Make("WheelDustRL", body));
        script.WheelDustRR = Add<ParticleEmitter>(Make("WheelDustRR", body));
        // These four emitters are likewise children reachable only by name or place.
        foreach (string emitter in new[] { "NitroThrust", "NitroThrustSmoke", "Explosion", "ExplosionDust" }) Add<ParticleEmitter>(Make(emitter, body));
        return Inactive(car);
    }
}
