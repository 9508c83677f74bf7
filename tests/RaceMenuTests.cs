/*
 * Drives the race menus end to end: each test starts a menu scene with chosen PlayerPrefs, clicks
 * buttons by their style names, and checks the saved prefs, the textures or info labels shown and
 * the scene that loads next. The menus share state only through PlayerPrefs. A mode, car, track or
 * purchase chosen in one menu is read back under the same key by the next menu or by the race.
 * Start can be called again inside a test to begin afresh with other prefs.
 */
using UnityEngine;
using Xunit;

// Jobs 9-13: SingleRace, SelectTrack, Career, SelectCareerLevel, Upgrades.
public class RaceMenuTests : PlayerTest
{
    [Fact]
    public void SingleRaceModesCarsBuyingAndWaysOn()
    {
        // With Money at 9000, buying car 1 later leaves 100, so car 1 costs 8900.
        Start("SingleRace", ("Money", 9000));
        SingleRaceScript menu = Script<SingleRaceScript>("SingleRace");
        // Each mode button writes RaceMode at once (time trial 1, elimination 2, normal 0) and
        // switches the pressed button's texture to its On variant and the others to Off.
        Click("StyleButtonTimeTrial");
        Assert.Equal(1, PlayerPrefs.GetInt("RaceMode"));
        Assert.Equal(("TextureNormalOff", "TextureTimeTrialOn"), (menu.StyleButtonNormal.normal.background.name, menu.StyleButtonTimeTrial.normal.background.name));
        Click("StyleButtonElimination");
        Assert.Equal(2, PlayerPrefs.GetInt("RaceMode"));
        Assert.Equal("TextureEliminationOn", menu.StyleButtonElimination.normal.background.name);
        Click("StyleButtonNormal");
        Assert.Equal(0, PlayerPrefs.GetInt("RaceMode"));

        // One right arrow moves from car 0 to car 1, which starts locked, so Select Track refuses
        // with Info2 and Upgrade Car stays in this scene.
        Click("StyleButtonRightArrow");
        Click("StyleButtonSelectTrack");
        Assert.True(Shows("Info2")); // car 1 is locked
        Click("StyleButtonUpgradeCar");
        Assert.Equal("SingleRace", Scene);
        // Buying unlocks car 1: Car1Locked becomes 0 and 9000 - 8900 leaves 100; only after that
        // does Upgrade Car load Upgrades.
        Click("StyleButtonBuy");
        Assert.True(Shows("Info4"));
        Assert.Equal((100, 0), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Car1Locked", 1)));
        Click("StyleButtonUpgradeCar");
        Assert.Equal("Upgrades", Scene);

        // Loading the menu again keeps the prefs from the purchase, so the now-open car 1 lets
        // Select Track through.
        Load("SingleRace");
        Click("StyleButtonSelectTrack");
        Assert.Equal("SelectTrack", Scene);
        Load("SingleRace");
        Click("StyleButtonBack");
        Assert.Equal("SelectRaceType", Scene);
    }

    // SingleRace's rate window comes at every 12th visit.
    [Theory]
    [InlineData(5, false)]
    [InlineData(11, true)]
    public void SingleRaceRateWindowEveryTwelfthVisit(int visitsBefore, bool shown)
    {
        // The counter holds the visits already made: 11 before makes this the 12th visit, which
        // shows the window; 5 before makes the 6th, which does not.
        Start("SingleRace", ("SingleRaceMenuShownCounter", visitsBefore));
        Assert.Equal(shown, Drawn("Window").Any(d => d.Name == "SkinRateWindow.window"));
        // Rate is only clicked when the window is drawn, and the click's printed log must hold the
        // OpenURL call with MainScript.RateAddress.
        if (shown) Assert.Contains("OpenURL " + MainScript.RateAddress, Click("StyleButtonRateInPopUpMenu")); // this game's page
    }

    [Fact]
    public void SelectTrackBrowsesWrapsAndPlaysOpenTracks()
    {
        Start("SelectTrack");
        // Lock0 goes with an open track and Lock1 with a locked one.
        Assert.True(Shows("Track0") && Shows("Lock0"));
        // Left from track 0 wraps to track 2, so this menu holds three tracks.
        Click("StyleButtonLeftArrow");
        Assert.True(Shows("Track2") && Shows("Lock1"));
        // A locked track shows Info1 and stays in SelectTrack instead of loading a race.
        Click("StyleButtonPlay");
        Assert.True(Shows("Info1")); // track 2 is locked
        Assert.Equal("SelectTrack", Scene);
        // Right from 2 wraps to 0, then to 1; browsing alone saves ChosenTrack, and Play loads the
        // scene named by the track number.
        Click("StyleButtonRightArrow");
        Assert.True(Shows("Track0"));
        Click("StyleButtonRightArrow");
        Assert.Equal(1, PlayerPrefs.GetInt("ChosenTrack"));
        Click("StyleButtonPlay");
        Assert.Equal("1", Scene);
        Load("SelectTrack");
        Click("StyleButtonBack");
        Assert.Equal("SingleRace", Scene);
    }

    // SelectCar holds 5 cars and SelectLevel 14 tracks: one chosen there that a menu here lacks wraps to one it holds.
    [Theory]
    [InlineData("SingleRace", "ChosenCar", 4, "CarPrice0", 0)]
    [InlineData("Career", "ChosenCar", 4, "CarPrice0", 0)]
    [InlineData("Upgrades", "ChosenCar", 4, "HighSpeed0", 4)]
    [InlineData("SelectTrack", "ChosenTrack", 13, "Track1", 1)]
    public void AChoiceFromTheMainMenusWrapsToOneThatTheMenuHolds(string scene, string key, int chosen, string shown, int saved)
    {
        // For SelectTrack, 13 mod 3 = 1 matches the three tracks browsed above; car 4 falls back
        // to car 0 in the two buying menus, while Upgrades keeps car 4 and shows its high speed at
        // level 0.
        Start(scene, (key, chosen));
        // An out-of-range index must not throw while the menu draws.
        Assert.DoesNotContain("Exception", Printed);
        Assert.True(Shows(shown));
        Assert.Equal(saved, PlayerPrefs.GetInt(key)); // what a race from here will use
    }

    [Fact]
    public void CareerCarsBuyingAndWaysOn()
    {
        // 8000 is under car 1's 8900, so the buy below fails with Info1 and nothing is unlocked.
        Start("Career", ("Money", 8000));
        Click("StyleButtonRightArrow");
        Click("StyleButtonContinue");
        Assert.True(Shows("Info2")); // car 1 is locked
        Click("StyleButtonBuy");
        Assert.True(Shows("Info1")); // it costs 8900
        // Car 0 is owned from the start, so buying it only reports Info3, and Upgrade Car opens
        // Upgrades.
        Click("StyleButtonLeftArrow");
        Click("StyleButtonBuy");
        Assert.True(Shows("Info3")); // car 0 is had from the start
        Click("StyleButtonUpgradeCar");
        Assert.Equal("Upgrades", Scene);
        Load("Career");
        Click("StyleButtonContinue");
        Assert.Equal("SelectCareerLevel", Scene);
        Load("Career");
        Click("StyleButtonBack");
        Assert.Equal("SelectRaceType", Scene);
    }

    [Fact]
    public void SelectCareerLevelPlaysOpenLevelsWithTheirGoals()
    {
        Start("SelectCareerLevel");
        // Right from level 0 lands on level 1, which is locked while CareerLevelIndex is at its
        // starting value.
        Click("StyleButtonRightArrow");
        Assert.True(Shows("CareerLevel1") && Shows("Lock1"));
        Click("StyleButtonPlay");
        Assert.True(Shows("Info1")); // past CareerLevelIndex
        Click("StyleButtonLeftArrow");
        // Level 0 plays on track 0 in time-trial mode (RaceMode 1) with a 51 s goal, and the menu
        // records 7 as the highest level index, so levels 0 to 7 wrap.
        Click("StyleButtonPlay");
        Assert.Equal("0", Scene);
        Assert.Equal((0, 0, 1, 51f), (PlayerPrefs.GetInt("ChosenCareerLevelIndex", -1), PlayerPrefs.GetInt("ChosenTrack", -1), PlayerPrefs.GetInt("RaceMode"), PlayerPrefs.GetFloat("CareerGoalTime")));
        Assert.Equal(7, PlayerPrefs.GetInt("CareerLevelIndexMax"));
        Load("SelectCareerLevel");
        Click("StyleButtonBack");
        Assert.Equal("Career", Scene);
    }

    [Fact]
    public void CareerLevelsOpenUpToCareerLevelIndexAndWrap()
    {
        // With CareerLevelIndex 3, levels 0 to 3 are open and the menu starts on level 3, while
        // level 4 is still locked.
        Start("SelectCareerLevel", ("CareerLevelIndex", 3));
        Assert.True(Shows("CareerLevel3") && Shows("Lock0"));
        Click("StyleButtonRightArrow");
        Click("StyleButtonPlay");
        Assert.True(Shows("Info1"));
        for (int i = 0; i < 4; i++) Click("StyleButtonRightArrow");
        Assert.True(Shows("CareerLevel0")); // 4, 5, 6, 7, 0
        Click("StyleButtonLeftArrow");
        Assert.True(Shows("CareerLevel7"));
        // Four lefts from 7 reach 3 (6, 5, 4, 3), the highest open level, which runs on track 1
        // with an 85 s goal.
        for (int i = 0; i < 4; i++) Click("StyleButtonLeftArrow");
        Click("StyleButtonPlay");
        Assert.Equal(("1", 1, 85f), (Scene, PlayerPrefs.GetInt("RaceMode"), PlayerPrefs.GetFloat("CareerGoalTime")));
    }

    [Fact]
    public void UpgradesCostMoreEachLevelAndGoBackByRaceType()
    {
        // Click's second argument picks a buy button by position: 0 high speed, 1 acceleration, 2
        // handling, 3 boost duration.
        Start("Upgrades", ("Money", 3000), ("RaceType", "Career"));
        // Level 1 costs 1200, so 3000 - 1200 leaves 1800; the next level costs 2400, more than
        // 1800, so it fails with Info2 and nothing changes.
        Click("StyleButtonBuy", 0); // high speed, 1200
        Assert.Equal((1, 1800), (PlayerPrefs.GetInt("Car0HighSpeedUpgrade"), PlayerPrefs.GetInt("Money")));
        Assert.True(Shows("HighSpeed1"));
        Click("StyleButtonBuy", 0); // 2400
        Assert.True(Shows("Info2"));
        Assert.Equal((1, 1800), (PlayerPrefs.GetInt("Car0HighSpeedUpgrade"), PlayerPrefs.GetInt("Money")));
        // Each upgrade keeps its own level, so boost duration starts again at 1200, leaving 600.
        Click("StyleButtonBuy", 3); // boost duration, 1200
        Assert.Equal((1, 600), (PlayerPrefs.GetInt("Car0BoostDurationUpgrade"), PlayerPrefs.GetInt("Money")));
        // Back follows RaceType: Career here, SingleRace in the second run.
        Click("StyleButtonBack");
        Assert.Equal("Career", Scene);

        // Acceleration already at 4 is refused with no charge.
        Start("Upgrades", ("Money", 99999), ("Car0AccelerationUpgrade", 4), ("RaceType", "SingleRace"), ("SFX", 0));
        Click("StyleButtonBuy", 1);
        Assert.True(Shows("Info1")); // at most 4
        Assert.Equal((4, 99999), (PlayerPrefs.GetInt("Car0AccelerationUpgrade"), PlayerPrefs.GetInt("Money")));
        Click("StyleButtonBuy", 2); // handling: 1200
        Assert.Equal(98799, PlayerPrefs.GetInt("Money"));
        // With SFX at 0 the purchase still charges, but its sound does not play.
        Assert.False(Script<UpgradesScript>("Upgrades").BuySoundAudioSource.isPlaying); // sound is off
        Click("StyleButtonBack");
        Assert.Equal("SingleRace", Scene);
    }
}
