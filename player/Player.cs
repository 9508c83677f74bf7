// The stand-in of the Unity player: it starts the game at a scene, runs frames, and passes on what a player
// does (clicks, touches, axes, the car's contacts), printing what the engine's log gained and, on request,
// what the screen shows. It does the host's part and no more: the game's logic is in its scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public sealed class Player
{
    /// <summary>
    /// Values of the game assembly's mutable static fields as first read, kept for the whole
    /// process so each new Player can put them back.
    /// </summary>
    static Dictionary<FieldInfo, object> gameStatics;

    public Player(string dataPath)
    {
        FreshStart(dataPath);
        Scenes.Register();
    }

    public bool Quit => Host.QuitRequested;

    // As a new process would: the engine's world and the game's static fields as they were at the start.
    static void FreshStart(string dataPath)
    {
        // The ??= takes the snapshot only on the first construction, so a later Player restores
        // these first values and not whatever an earlier game left; constants, readonly fields and
        // names containing '<' are left out.
        gameStatics ??= typeof(MainScript).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.Name.Contains('<'))
            .ToDictionary(f => f, f => f.GetValue(null));
        foreach (KeyValuePair<FieldInfo, object> field in gameStatics)
            field.Key.SetValue(null, field.Value is IList ? Activator.CreateInstance(field.Value.GetType()) : field.Value);
        Host.Reset(dataPath);
    }

    public string Start(string scene)
    {
        Host.LoadFirstScene(scene);
        return Settled(false);
    }

    // One command, as a user types it; returns what it printed.
    public string Do(string command)
    {
        // Runs of spaces count as one separator; an empty or all-space line returns nothing and
        // runs no frame.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        StringBuilder output = new StringBuilder();
        bool clicked = false;
        try
        {
            Run(words, output);
            // Set only after Run returns, so a click whose numbers fail to parse gets no extra
            // settling frame.
            clicked = words[0] == "click";
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            output.AppendLine($"? {command}: {Usage}");
        }
        return output + Settled(clicked);
    }

    const string Usage = "frames N | click X Y | touch X Y | release | axis NAME VALUE | platform android|pc | " +
        "enter NAME | hit NAME [SPEED] | stay NAME | leave NAME | look | prefs | quit";

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    void Run(string[] words, StringBuilder output)
    {
        switch (words[0])
        {
            case "frames":
                // The count is truncated: "frames 2.7" runs 2 frames, and 0 or a negative runs
                // none; the loop stops as soon as the game asks to quit.
                for (int i = (int)Number(words[1]); i > 0 && !Quit; i--) Host.Frame();
                break;
            case "click":
                // X and Y are fractions of the screen: "click 0.5 0.25" on 800 by 480 clicks at
                // 400, 120, and then one frame runs so the click is handled.
                Host.Click(Number(words[1]) * Screen.width, Number(words[2]) * Screen.height);
                Host.Frame();
                break;
            case "touch":
                // Y is given from the top like a click's but stored from the bottom: "touch 0.25
                // 0.1" gives pixel 200, 432. The touch stays held over frames until release or
                // another touch replaces it.
                Input.touches = new[] { new Touch { position = new Vector2(Number(words[1]) * Screen.width, (1 - Number(words[2])) * Screen.height) } };
                break;
            case "release":
                Input.touches = new Touch[0];
                break;
            case "axis":
                Input.SetAxis(words[1], Number(words[2]));
                break;
            case "platform":
                // Any word but "pc" selects Android, so "platform ios" gives Android.
                Application.platform = words[1] == "pc" ? RuntimePlatform.WindowsPlayer : RuntimePlatform.Android;
                break;
            case "enter":
            case "hit":
            case "stay":
            case "leave":
                Contact(words, output);
                break;
            case "look":
                Look(output);
                break;
            case "prefs":
                foreach (KeyValuePair<string, object> pref in PlayerPrefs.All) output.AppendLine(string.Create(CultureInfo.InvariantCulture, $"{pref.Key} = {pref.Value}"));
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                throw new FormatException();
        }
    }

    /// <summary>
    /// The first object tagged Player, or null when the scene has none, as in the menus.
    /// </summary>
    static GameObject Car => Host.Objects.FirstOrDefault(o => o.tag == "Player");

    static void Contact(string[] words, StringBuilder output)
    {
        GameObject car = Car, other = GameObject.Find(words[1]);
        Collider collider = other?.collider;
        // As in Unity: a trigger contact needs an enabled trigger collider, a collision an enabled solid one.
        if (collider == null || !collider.enabled || collider.isTrigger != (words[0] == "enter")) other = null;
        // Find gives null for an unknown name, and the check above nulls an object whose collider
        // does not fit the command, so both print "no NAME here".
        if (car == null || other == null)
        {
            output.AppendLine(car == null ? "no player's car here" : $"no {words[1]} here");
            return;
        }
        if (words[0] == "enter") Host.Trigger(car, other);
        else
        {
            string message = words[0] == "hit" ? "OnCollisionEnter" : words[0] == "stay" ? "OnCollisionStay" : "OnCollisionExit";
            // The optional speed becomes a forward vector: "hit Barrel 12" passes (0, 0, 12), and
            // a command without a speed passes zero.
            Host.Collide(message, car, other, Vector3.forward * (words.Length > 2 ? Number(words[2]) : 0));
        }
    }

    /// <summary>
    /// Pixels as a fraction of the screen size with at most three decimals: 200 of 800 prints
    /// "0.25".
    /// </summary>
    static string Fraction(float value, int of) => (value / of).ToString("0.###", CultureInfo.InvariantCulture);

    static void Look(StringBuilder output)
    {
        output.AppendLine($"scene {Host.LoadedLevel}, time {Time.timeSinceLevelLoad:0.0} s" + (Time.timeScale == 0 ? ", paused" : ""));
        // Each GUI draw of the last pass, placed and sized in screen fractions; the angle is
        // printed only when it is not zero.
        foreach (GuiDraw draw in Host.LastPass)
        {
            Rect r = draw.Rect;
            output.AppendLine($"  {draw.Kind} {draw.Name} at {Fraction(r.x, Screen.width)} {Fraction(r.y, Screen.height)}" +
                $" size {Fraction(r.width, Screen.width)} {Fraction(r.height, Screen.height)}" + (draw.Angle != 0 ? $" turned {draw.Angle:0.#}" : ""));
        }
        foreach (GUITexture hud in Host.Objects.Select(o => o.guiTexture).Where(t => t != null && t.enabled && t.texture != null))
            output.AppendLine($"  GUITexture {Path(hud.transform)} shows {hud.texture.name}");
        foreach (AudioSource sound in Host.Objects.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying))
            output.AppendLine($"  playing {Path(sound.transform)} at volume {sound.volume:0.###}" + (AudioListener.pause ? " (listener paused)" : ""));
        foreach (CarGhostScript ghost in Host.Objects.Select(o => o.GetComponent<CarGhostScript>()).Where(g => g != null))
            output.AppendLine($"  ghost {ghost.name}: {(ghost.renderer.enabled ? "shown" : "hidden")}, {ghost.OldMarkEntries.Count} marks, at mark {ghost.Index}," +
                $" position {ghost.transform.position}, alpha {ghost.renderer.material.color.a:0.##}");
        // The camera and scene renderers are listed only when a CameraScript exists; renderers
        // under the player's car and ghost renderers are left out, as their own lines cover them.
        Transform camera = Host.Objects.Select(o => o.GetComponent<CameraScript>()).FirstOrDefault(c => c != null)?.transform;
        if (camera != null)
        {
            output.AppendLine($"  camera at {camera.position}, rotation {camera.eulerAngles}");
            foreach (Renderer shown in Host.Objects.Select(o => o.renderer).Where(r => r != null && r.enabled && r.transform.root.tag != "Player" && r.GetComponent<CarGhostScript>() == null))
                output.AppendLine($"  shown {Path(shown.transform)} at {shown.transform.position}, rotation {shown.transform.eulerAngles}");
        }
        CarScript car = Car?.GetComponent<CarScript>();
        if (car == null) return;
        output.AppendLine($"  car {car.name}: speed {car.CurrentSpeed:0.0}, health {car.HealthCurrent}%, damage {car.DamageCurrent:0.##}" +
            $" (body {car.DamageBody:0.##}, front tyres {car.WheelFRAlignmentScript.DamageTire:0.##}, rear tyres {car.WheelRRAlignmentScript.DamageTire:0.##})");
        output.AppendLine($"  motor torque {car.WheelColliderRL.motorTorque:0.#}, brake torque {car.WheelColliderRL.brakeTorque:0.#}, nitro {(car.Nitro ? "on" : "off")}," +
            $" position {car.transform.position}, rotation {car.transform.eulerAngles}, velocity {car.rigidbody.velocity}");
        output.AppendLine($"  front wheels {(car.FrontWheelsDestroyed ? "off" : "on")}, rear wheels {(car.RearWheelsDestroyed ? "off" : "on")}," +
            $" destroyed {(LapTimeManagerScript.CarDestroyed ? "yes" : "no")}, race {(LapTimeManagerScript.RaceFinishedForPlayer ? "over" : LapTimeManagerScript.RaceStartedForPlayer ? $"on, {LapTimeManagerScript.RaceTimeForCar:0.0} s" : "not started")}");
    }

    /// <summary>
    /// Names from the root down, joined by '/': "GUITextures/HealthDigits/Tens".
    /// </summary>
    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    // The log's lines, a line repeated over frames counted once; after a click or a level load, one frame so
    // the screen shows its effect before the next command.
    static string Settled(bool clicked)
    {
        List<string> lines = Host.TakeLog();
        // A click, or a level load seen in the log, gets one extra frame whose log is appended;
        // none runs once a quit has been asked for.
        if ((clicked || lines.Any(l => l.StartsWith("Loaded level"))) && !Host.QuitRequested)
        {
            Host.Frame();
            lines.AddRange(Host.TakeLog());
        }
        StringBuilder output = new StringBuilder();
        // GroupBy merges equal lines anywhere in the list, not only adjacent ones, and keeps the
        // order of first appearance: a line logged three times prints once with " (x3)".
        foreach (IGrouping<string, string> line in lines.GroupBy(l => l))
            output.AppendLine(line.Count() > 1 ? $"{line.Key} (x{line.Count()})" : line.Key);
        return output.ToString();
    }
}
