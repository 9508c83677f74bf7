using UnityEngine;
using Xunit;

// Career progress, saved by Results and read by SelectCareerLevel.
public class CareerProgressTests : PlayerTest
{
    [Fact]
    public void LevelZeroWithinItsGoalOpensLevelOne()
    {
        Start("SelectCareerLevel", ("RaceType", "Career"));
        Click("StyleButtonPlay");
        Assert.Equal("0", Scene);
        Do("enter StartLine", "frames 1440", "enter FinishLine", "frames 60"); // 40 s against 51 s
        Assert.Equal("Results", Scene);

        Start("SelectCareerLevel");
        Assert.True(Shows("CareerLevel1") && Shows("Lock0"));
        Click("StyleButtonPlay");
        Assert.Equal("1", Scene);
    }

    [Theory]
    [InlineData("Career", 0, 0, 1, 55f, 3, false, 0)] // over the goal time
    [InlineData("Career", 0, 0, 1, 40f, 3, true, 0)] // the car destroyed
    [InlineData("Career", 2, 0, 1, 40f, 3, false, 2)] // an older level replayed
    [InlineData("Career", 1, 1, 0, 90f, 3, false, 2)] // a position goal: met by finishing
    [InlineData("Career", 7, 7, 0, 90f, 1, false, 7)] // the last level
    [InlineData("SingleRace", 0, 0, 1, 40f, 3, false, 0)] // not a career race
    public void ResultsAdvanceOnlyTheNewestLevelWithItsGoalMet(string raceType, int levelIndex, int chosen, int raceMode, float raceTime, int goalPosition, bool destroyed, int expected)
    {
        Boot(("RaceType", raceType), ("CareerLevelIndex", levelIndex), ("ChosenCareerLevelIndex", chosen), ("CareerLevelIndexMax", 7),
            ("RaceMode", raceMode), ("CareerGoalTime", 51f), ("CareerGoalPosition", goalPosition));
        LapTimeManagerScript.RaceFinishedForPlayer = true;
        LapTimeManagerScript.RaceTimeForCar = raceTime;
        LapTimeManagerScript.CarDestroyed = destroyed;
        Player.Start("Results");
        Assert.Equal(expected, PlayerPrefs.GetInt("CareerLevelIndex"));
    }
}
