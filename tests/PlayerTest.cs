using UnityEngine;

// A game started in the stand-in player, in a data folder of its own, driven by the player's commands.
public abstract class PlayerTest
{
    /// <summary>
    /// A new temporary folder for each test object, so no two tests share saved files.
    /// </summary>
    protected readonly string DataPath = Path.Combine(Directory.CreateTempSubdirectory().FullName, "data"); // made by the player
    protected Player Player;
    protected string Printed = "";

    // A fresh start of the player at the scene, with these PlayerPrefs saved before.
    protected void Start(string scene, params (string key, object value)[] prefs)
    {
        Boot(prefs);
        Printed = Player.Start(scene);
    }

    // A fresh player that has loaded no scene yet.
    protected void Boot(params (string key, object value)[] prefs)
    {
        Player = new Player(DataPath);
        foreach ((string key, object value) in prefs)
        {
            // Prefs are saved by the value's own type; a value that is not an int, float or string
            // makes the cast throw.
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        }
    }

    /// <summary>
    /// Runs the commands in order and returns only what they printed, while Printed keeps
    /// everything since the start.
    /// </summary>
    protected string Do(params string[] commands)
    {
        string printed = string.Concat(commands.Select(Player.Do));
        Printed += printed;
        return printed;
    }

    // The game loading a level, as its scripts do.
    protected void Load(string scene)
    {
        Application.LoadLevel(scene);
        Do("frames 1");
    }

    protected static IEnumerable<GuiDraw> Drawn(string kind) => Host.LastPass.Where(d => d.Kind == kind);

    // Whether the screen shows the texture (the player runs a frame after a click, as after a level load).
    protected bool Shows(string texture) => Drawn("Texture").Any(d => d.Name == texture);

    // Clicks the middle of the nth button drawn with the style, as a user clicks what the screen shows.
    protected string Click(string style, int nth = 0)
    {
        // The nth button counts in drawing order within the last GUI pass; fewer matching buttons
        // than nth + 1 throws.
        Rect r = Drawn("Button").Where(d => d.Name == style).ElementAt(nth).Rect;
        // Invariant formatting keeps the decimal point a dot in every culture. A button at x 100,
        // width 50, on a 1000 px screen is clicked at 0.125.
        return Do(FormattableString.Invariant($"click {(r.x + r.width / 2) / Screen.width} {(r.y + r.height / 2) / Screen.height}"));
    }

    protected static string Scene => Host.LoadedLevel;

    protected static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static JukeboxScript Jukebox => JukeboxScript.instance;
}
