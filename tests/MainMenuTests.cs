using UnityEngine;
using Xunit;

// Jobs 1-3: the main menu, the cookie bar, the menu music.
public class MainMenuTests : PlayerTest
{
    static readonly string[] Ad1Games = { "truckchallenge", "midnighttruckdelivery", "racingrc", "truckdelivery3d", "laneracer3d", "offroadtruckchallenge" };
    static readonly string[] Ad2Games = { "motorcyclechallenge", "rallycross", "racingrc" };

    [Fact]
    public void MainMenuRatesShowsCreditsAdvertisesQuitsAndPlays()
    {
        Start("Main");
        Assert.Contains("AdMob createBanner SMART_BANNER BOTTOM_CENTER", Printed);
        Assert.Contains("AdMob requestInterstital", Printed);

        Assert.Contains("OpenURL market://details?id=com.telnevo.offroadjumping", Click("StyleButtonRate"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonIsPressed"));

        Click("StyleButtonCredits");
        Assert.Contains(Drawn("Window"), d => d.Name == "SkinCreditsWindow.window");
        Click("SkinCreditsWindow.button");
        Assert.DoesNotContain(Drawn("Window"), d => d.Name == "SkinCreditsWindow.window");

        Assert.Contains("Quit", Click("StyleButtonQuit"));
        Assert.True(Player.Quit);

        Start("Main");
        Click("StyleButtonPlay");
        Assert.Equal("SelectCar", Scene);
    }

    // Each own-game ad opens the store page of the game it shows, and turns to the next game every 4 s.
    [Fact]
    public void OwnGameAdsRotateAndOpenTheGameShown()
    {
        Start("Main");
        foreach ((string prefix, string[] games, int nth) in new[] { ("MyAd1Image", Ad1Games, 0), ("MyAd2Image", Ad2Games, 1) })
        {
            int Shown() => int.Parse(Drawn("Texture").Single(d => d.Name.StartsWith(prefix)).Name.Substring(prefix.Length));
            int first = Shown();
            Assert.Contains($"OpenURL market://details?id=com.telnevo.{games[first]}\n", Click("StyleButtonEmpty", nth));
            Do("frames 250");
            Assert.Equal((first + 1) % games.Length, Shown());
            Assert.Contains($"OpenURL market://details?id=com.telnevo.{games[Shown()]}\n", Click("StyleButtonEmpty", nth));
        }
    }

    [Fact]
    public void CookieBarOkSavesAndHidesDetailsOpensThePolicy()
    {
        Boot();
        AndroidDevice.TimeZoneId = "UTC";
        Player.Start("Main");
        Assert.Contains(Drawn("Window"), d => d.Name == "SkinCookieWindow.window");
        Assert.Contains("OpenURL http://www.google.com/intl/en/policies/privacy/partners/", Click("SkinCookieWindowDetailsButton.button"));
        Click("SkinCookieWindowOkButton.button");
        Assert.Equal(1, PlayerPrefs.GetInt("CookiesAccepted"));
        Assert.DoesNotContain(Drawn("Window"), d => d.Name == "SkinCookieWindow.window");
    }

    [Theory]
    [InlineData("fr", "us", 1, "America/New_York", false, true)] // EU SIM
    [InlineData("us", "de", 1, "America/New_York", false, true)] // EU network
    [InlineData("us", "de", 2, "America/New_York", false, false)] // CDMA: no network country
    [InlineData("us", "us", 1, "Europe/Paris", false, true)] // European time zone
    [InlineData("us", "us", 1, "Asia/Tokyo", false, false)] // nothing European
    [InlineData("us", "us", 1, "UTC", false, true)] // a time zone id too short to tell
    [InlineData("us", "us", null, "America/New_York", false, true)] // the phone type check throws
    [InlineData("fr", "fr", 1, "Europe/Paris", true, false)] // accepted before
    public void CookieBarShowsWhereTheEuMayBe(string sim, string network, object phoneType, string timeZone, bool accepted, bool shown)
    {
        Boot(("CookiesAccepted", accepted ? 1 : 0));
        (AndroidDevice.SimCountryIso, AndroidDevice.NetworkCountryIso, AndroidDevice.PhoneType, AndroidDevice.TimeZoneId) = (sim, network, phoneType, timeZone);
        Player.Start("Main");
        Assert.Equal(shown, Drawn("Window").Any(d => d.Name == "SkinCookieWindow.window"));
    }

    [Fact]
    public void MenuMusicFadesInKeepsOneJukeboxAndPausesForATrack()
    {
        Start("Main");
        JukeboxScript jukebox = Jukebox;
        Assert.True(jukebox.AudioSourceMenuBackgroundMusic.isPlaying);
        Do("frames 240");
        Assert.Equal(0.2f, jukebox.AudioSourceMenuBackgroundMusic.volume, 0.002f);

        Click("StyleButtonPlay");
        Click("StyleButtonBack");
        Assert.Equal("Main", Scene);
        Assert.Same(jukebox, Jukebox);
        Assert.Single(Host.Objects, o => o.name == "Jukebox");

        Load("SelectTrack");
        Click("StyleButtonPlay");
        Assert.Equal("0", Scene);
        Assert.False(jukebox.AudioSourceMenuBackgroundMusic.isPlaying);

        Load("Career");
        Load("SelectCareerLevel");
        Assert.True(jukebox.AudioSourceMenuBackgroundMusic.isPlaying);
        Click("StyleButtonPlay");
        Assert.Equal("0", Scene);
        Assert.False(jukebox.AudioSourceMenuBackgroundMusic.isPlaying);
    }
}
