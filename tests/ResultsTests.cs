/*
 * Races track 0 with car 0 to check the ghost replay and the results screen. A first or faster
 * finished run leaves its marks in a ghost file and its time in FastestTime00. The next race loads
 * those marks into Ghost0, which replays them and holds still while paused. The results tests
 * either race for real through Race or set LapTimeManagerScript's static time and flags before
 * starting Results directly.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

// Jobs 18-19: the ghost of the fastest run, and the results.
public class ResultsTests : PlayerTest
{
    static CarScript Car => Script<CarScript>("Car0");

    /// <summary>
    /// The ghost file for track 0 and car 0, kept under the player's data path.
    /// </summary>
    string GhostFile => Path.Combine(DataPath, "ghostTrack0Car0.dat");

    // From the start line to the finish line in frames of 1/36 s, then on to Results.
    void Race(int frames) => Do("enter StartLine", $"frames {frames}", "enter FinishLine", "frames 60");

    [Fact]
    public void TheFastestRunComesBackAsAGhostFadingNearTheCar()
    {
        Start("0");
        // At speed 10 along z, 1100 frames come to 30.56 s.
        Car.rigidbody.velocity = new Vector3(0, 0, 10);
        Race(1100);
        Assert.Equal("Results", Scene);
        Assert.True(File.Exists(GhostFile));
        // Again reloads track 0, whose ghost has read the saved marks (over 1000 for this
        // 1100-frame run) and stays hidden until the start line.
        Click("StyleButtonAgain");
        Assert.Equal("0", Scene);
        CarGhostScript ghost = Script<CarGhostScript>("Ghost0");
        Assert.True(ghost.FileExists && !ghost.renderer.enabled);
        Assert.True(ghost.OldMarkEntries.Count > 1000);
        Do("enter StartLine", "frames 72");
        Assert.True(ghost.renderer.enabled);
        Assert.True(ghost.transform.position.z > 10 && ghost.transform.position.x == -1.2f);
        Assert.True(ghost.renderer.material.color.a > 1); // far ahead of the standing car
        Click("StyleButtonPause");
        (int index, int marks) = (ghost.Index, CarScript.MarkEntries.Count);
        Do("frames 36");
        Assert.Equal((index, marks), (ghost.Index, CarScript.MarkEntries.Count)); // paused: no replay, no recording
        Click("StyleButtonPause");
        // 1100 more frames run past the end of the saved marks, so the ghost is hidden again.
        Do("frames 1100");
        Assert.False(ghost.renderer.enabled); // its marks are spent
    }

    [Fact]
    public void OnlyAFasterRunReplacesTheGhost()
    {
        Start("0");
        // 1100 frames set the first time; 1200 are slower and leave the file and FastestTime00
        // untouched, while 1000 are faster and replace both.
        Race(1100);
        byte[] first = File.ReadAllBytes(GhostFile);
        float fastest = PlayerPrefs.GetFloat("FastestTime00");
        Click("StyleButtonAgain");
        Race(1200);
        Assert.Equal(first, File.ReadAllBytes(GhostFile));
        Assert.Equal(fastest, PlayerPrefs.GetFloat("FastestTime00"));
        Click("StyleButtonAgain");
        Race(1000);
        Assert.NotEqual(first, File.ReadAllBytes(GhostFile));
        Assert.True(PlayerPrefs.GetFloat("FastestTime00") < fastest);
    }

    [Fact]
    public void AGhostFileWithUnexpectedTypesIsRefused()
    {
        Boot();
#pragma warning disable SYSLIB0011
        using (FileStream file = File.Create(GhostFile)) new BinaryFormatter().Serialize(file, new List<string> { "not a mark" });
#pragma warning restore SYSLIB0011
        // Loading must log the SerializationException and leave the ghost with no file and never
        // drawn.
        Assert.Contains("SerializationException: Unexpected type in ghost file", Player.Start("0"));
        CarGhostScript ghost = Script<CarGhostScript>("Ghost0");
        Do("enter StartLine", "frames 10");
        Assert.False(ghost.FileExists || ghost.renderer.enabled);
    }

    [Fact]
    public void ResultsShowStarsAndMoneyAndLeadOn()
    {
        Start("0");
        // 1100 frames are 30.56 s against the 34.5 s target, giving three stars and 750 money,
        // drawn as the digits 7, 5, 0 in the row at 55% of screen height.
        Race(1100); // 30.5 s against 34.5 s
        Assert.Equal("Results", Scene);
        Assert.True(Shows("Stars3") && Shows("Result1"));
        Assert.Equal(new[] { "Number7", "Number5", "Number0" }, Drawn("Texture").Where(d => d.Rect.y == Screen.height * 0.55f).Select(d => d.Name));
        // HighestLevelPassed goes from unset to 0, and the stars for level 0 are saved as 3.
        Assert.Equal((750, 0, 3), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("HighestLevelPassed", -1), PlayerPrefs.GetInt("NumberOfStarsAtLevel0")));
        Assert.Equal(30.55f, PlayerPrefs.GetFloat("FastestTime00"), 0.02f);
        Click("StyleButtonAgain");
        Assert.Equal("0", Scene);
        Race(1100);
        Click("StyleButtonBack");
        Assert.Equal("SelectLevel", Scene);
    }

    // Track 0's target is 34.5 s: within 3% one star, within 5% two, better three; over it, none.
    [Theory]
    [InlineData(34.0f, false, 1, 225)]
    [InlineData(33.2f, false, 2, -1)]
    [InlineData(31.0f, false, 3, 675)]
    [InlineData(36.0f, false, 0, 150)]
    [InlineData(31.0f, true, 0, 0)]
    [InlineData(665.0f, false, 0, 150)] // 11 minutes: one minute digit
    public void StarsResultAndMoneyByTheTimeAgainstTheTarget(float raceTime, bool destroyed, int stars, int money)
    {
        // Boot, then setting the static race results, lets Results start without racing.
        Boot();
        LapTimeManagerScript.RaceFinishedForPlayer = true;
        LapTimeManagerScript.RaceTimeForCar = raceTime;
        LapTimeManagerScript.CarDestroyed = destroyed;
        // With 34.5 × 0.97 = 33.465 and 34.5 × 0.95 = 32.775, 34.0 gives one star, 33.2 two, 31.0
        // three, and 36.0 none.
        Player.Start("Results");
        Assert.True(Shows($"Stars{stars}") && Shows($"Result{(stars > 0 ? 1 : 0)}"));
        Assert.Contains(Drawn("Button"), d => d.Name == "StyleButtonAgain");
        // A money value of -1 in the data skips the money check.
        if (money >= 0) Assert.Equal(money, PlayerPrefs.GetInt("Money"));
        // Only a run with stars marks level 0 as passed; a destroyed run saves neither a fastest
        // time nor a ghost.
        Assert.Equal(stars > 0 ? 0 : -1, PlayerPrefs.GetInt("HighestLevelPassed", -1));
        Assert.Equal(destroyed ? -1 : raceTime, PlayerPrefs.GetFloat("FastestTime00", -1));
        Assert.Equal(!destroyed, File.Exists(GhostFile)); // a first run's marks are saved as the ghost, unless the car was destroyed
    }
}
