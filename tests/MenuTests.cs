using UnityEngine;
using Xunit;

// Jobs 4-8: Options, PreSelectLevel, SelectCar, SelectLevel, SelectRaceType.
public class MenuTests : PlayerTest
{
    [Fact]
    public void OptionsSwitchMusicAndSoundAndGoBack()
    {
        Start("Main");
        Load("Options");
        Click("StyleButtonMusic");
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Assert.False(Jukebox.AudioSourceMenuBackgroundMusic.isPlaying);
        Click("StyleButtonMusic");
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Assert.True(Jukebox.AudioSourceMenuBackgroundMusic.isPlaying);

        Click("StyleButtonSound");
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        Assert.Equal("TextureOffImage", Script<OptionsScript>("Options").StyleButtonSound.normal.background.name);
        Click("StyleButtonSound");
        Assert.Equal(1, PlayerPrefs.GetInt("SFX"));

        Click("StyleButtonBack");
        Assert.Equal("PreSelectLevel", Scene);
    }

    [Fact]
    public void PreSelectLevelAdvertisesAndLeadsToOptionsLevelsAndBack()
    {
        Start("PreSelectLevel");
        Assert.Matches("OpenURL market://details\\?id=com.telnevo.(motorcyclechallenge|rallycross|racingrc)\n", Click("StyleButtonEmpty"));
        Click("StyleButtonOptions");
        Assert.Equal("Options", Scene);
        Click("StyleButtonBack");
        Click("StyleButtonLevels");
        Assert.Equal("SelectLevel", Scene);
        Load("PreSelectLevel");
        Click("StyleButtonBack");
        Assert.Equal("Main", Scene);
    }

    static GameObject Wheel => GameObject.Find("WheelFL");

    [Fact]
    public void SelectCarBrowsesLocksAndGoesOn()
    {
        Start("SelectCar");
        Click("StyleButtonRightArrow");
        Assert.Equal(1, PlayerPrefs.GetInt("ChosenCar"));
        Assert.Equal(new Vector2(0.25f, 0), Wheel.renderer.material.mainTextureOffset);
        Click("StyleButtonNext");
        Assert.True(Shows("Info2")); // locked
        Assert.Equal("SelectCar", Scene);
        Click("StyleButtonLeftArrow");
        Click("StyleButtonNext");
        Assert.Equal("SelectLevel", Scene);
        Load("SelectCar");
        Click("StyleButtonBack");
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void CarsWrapBothWaysWithTheirRims()
    {
        Start("SelectCar");
        Click("StyleButtonLeftArrow");
        Assert.Equal(4, PlayerPrefs.GetInt("ChosenCar"));
        Assert.Equal("Car4", Wheel.transform.parent.name);
        Assert.Equal(new Vector2(-0.25f, 0.5f), Wheel.renderer.material.mainTextureOffset);
        Click("StyleButtonRightArrow");
        Assert.Equal(0, PlayerPrefs.GetInt("ChosenCar"));
        Assert.Equal("Car0", Wheel.transform.parent.name);
        Assert.Equal(new Vector2(0, 0), Wheel.renderer.material.mainTextureOffset);
    }

    [Fact]
    public void BuyingACar()
    {
        Start("SelectCar", ("Money", 2000));
        Click("StyleButtonBuy");
        Assert.True(Shows("Info3")); // already bought
        Click("StyleButtonRightArrow");
        Click("StyleButtonRightArrow");
        Click("StyleButtonRightArrow");
        Click("StyleButtonBuy");
        Assert.True(Shows("Info1")); // car 3 costs 2500
        Assert.Equal(1, PlayerPrefs.GetInt("Car3Locked", 1));
        Click("StyleButtonLeftArrow");
        Click("StyleButtonBuy");
        Assert.True(Shows("Info4")); // car 2 bought for 2000
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car2Locked", 1));
        Click("StyleButtonNext");
        Assert.Equal("SelectLevel", Scene);
    }

    [Fact]
    public void SelectLevelShowsStarsOpensLevelZeroAndGoesBack()
    {
        Start("SelectLevel", ("NumberOfStarsAtLevel0", 3));
        Assert.Equal(14, Drawn("Button").Count(d => d.Name == "MenuButtonLevelStyle"));
        Assert.True(Shows("Stars3"));
        Click("StyleButtonBack");
        Assert.Equal("SelectCar", Scene);
        Load("SelectLevel");
        Click("MenuButtonLevelStyle", 0);
        Assert.Equal("0", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("ChosenTrack", -1));
    }

    [Theory]
    [InlineData(-1, 0, 1)]
    [InlineData(2, 3, 4)]
    public void LevelsOpenUpToTheOneAfterTheHighestPassed(int highestPassed, int open, int locked)
    {
        Start("SelectLevel", ("HighestLevelPassed", highestPassed));
        Click("MenuButtonLevelStyle", locked);
        Assert.Equal("SelectLevel", Scene);
        Click("MenuButtonLevelStyle", open);
        Assert.Equal(open.ToString(), Scene);
    }

    // The rate window comes at every 6th visit of SelectLevel, until Rate is pressed.
    [Fact]
    public void RateWindowEverySixthVisit()
    {
        bool RateWindow() => Drawn("Window").Any(d => d.Name == "SkinRateWindow.window");
        Start("SelectLevel", ("RateMenuShownCounter", 4));
        Assert.False(RateWindow());
        Load("SelectLevel");
        Assert.True(RateWindow());
        Click("StyleButtonNotNowInPopUpMenu");
        Assert.False(RateWindow());
        Assert.Equal("SelectLevel", Scene); // the click went to the window, not to a level under it

        Start("SelectLevel", ("RateMenuShownCounter", 11));
        Assert.Contains("OpenURL market://details?id=com.telnevo.offroadjumping", Click("StyleButtonRateInPopUpMenu"));
        Load("SelectLevel");
        Assert.False(RateWindow());
        Assert.Equal(12, PlayerPrefs.GetInt("RateMenuShownCounter"));
    }

    [Fact]
    public void SelectRaceTypeSavesTheTypeAndShowsTheInterstitialOnce()
    {
        Start("Main");
        Load("SelectRaceType");
        Assert.Contains("AdMob displayInterstital\n", Printed);
        Click("StyleButtonSingleRace");
        Assert.Equal(("SingleRace", "SingleRace"), (Scene, PlayerPrefs.GetString("RaceType")));
        Load("SelectRaceType");
        Click("StyleButtonCareer");
        Assert.Equal(("Career", "Career"), (Scene, PlayerPrefs.GetString("RaceType")));
        Assert.Single(Printed.Split('\n'), l => l.StartsWith("AdMob displayInterstital"));
        Load("SelectRaceType");
        Click("StyleButtonOptions");
        Assert.Equal("Options", Scene);
        Load("SelectRaceType");
        Click("StyleButtonBack");
        Assert.Equal("Main", Scene);
    }
}
