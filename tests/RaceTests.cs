/*
 * Plays track scene 0 through scripted input: entering trigger zones, hits, touches, axes and
 * frame counts of 1/36 s. It checks the race clock and HUD digits, the pedal and air-control
 * torques, nitro, tyre and body damage, pause and the props. LapTimeManagerScript's static flags
 * RaceFinishedForPlayer and CarDestroyed carry the end of a race from the car to the timer and on
 * to Results. HUD objects are judged shown or hidden by whether they are active.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

// Jobs 14-17: a track's timing and HUD, driving and damage, pause and leave, the props.
public class RaceTests : PlayerTest
{
    /// <summary>
    /// Looked up anew on each use, so it follows the car of whichever scene is loaded.
    /// </summary>
    static CarScript Car => Script<CarScript>("Car0");

    /// <summary>
    /// GameObject.Find returns only active objects, so this tells whether a HUD digit or prop is
    /// currently shown.
    /// </summary>
    static bool Active(string path) => GameObject.Find(path) != null;

    [Fact]
    public void ClockHealthAndMusicFollowTheRaceAndFinishLeadsToResults()
    {
        Start("0");
        AudioSource music = Script<AudioSource>("LapTimeManager/RaceBackgroundMusic");
        Assert.False(music.isPlaying);
        // 100 frames at 1/36 s give 2.78 s, so the digits read 0, 0, 2 and 7; the music starts
        // only once the start line is entered.
        Do("enter StartLine", "frames 100"); // 2.78 s
        Assert.True(music.isPlaying);
        Assert.All(new[] { "Minutes/0", "TensOfSeconds/0", "OnesOfSeconds/2", "OneTenthOfSeconds/7" }, d => Assert.True(Active("GUITextures/RaceTimeDigits/" + d)));
        Assert.True(Active("GUITextures/HealthDigits/Hundreds"));
        // A barrel hit at 30 costs one point, taking health from 100 to 99, so the hundreds digit
        // is hidden and tens and ones both show 9.
        Do("hit Barrel 30", "frames 2");
        Assert.False(Active("GUITextures/HealthDigits/Hundreds"));
        Assert.True(Active("GUITextures/HealthDigits/Tens/9") && Active("GUITextures/HealthDigits/Ones/9"));
        // Moving the start time back 660 s pushes the clock past ten minutes, which the single
        // minute digit must show without an error.
        Script<LapTimeManagerScript>("LapTimeManager").StartTimeForTimer -= 660; // eleven minutes on: the one minute digit shows 1
        Assert.DoesNotContain("Exception", Do("frames 1"));
        Assert.True(Active("GUITextures/RaceTimeDigits/Minutes/1"));

        // After 30 frames the finish flag is set while the track is still loaded; 20 more frames
        // pass the one-second wait and load Results.
        Do("enter FinishLine", "frames 30");
        Assert.True(LapTimeManagerScript.RaceFinishedForPlayer);
        Assert.Equal("0", Scene);
        Assert.Contains("Loaded level Results", Do("frames 20"));
        Assert.False(Active("LabelGameOver")); // a finish waits 1 s: Results come before the label
    }

    [Fact]
    public void ADestroyedCarShowsGameOverAfterTwoSecondsThenResults()
    {
        Start("0");
        // A destroyed car's label is still hidden after 60 frames (1.67 s) and shown by 90 (2.5
        // s); Results follow within 90 more frames.
        Do("enter StartLine", "hit Lava", "frames 60");
        Assert.False(Active("GUITextures/LabelGameOver"));
        Do("frames 30");
        Assert.True(Active("GUITextures/LabelGameOver"));
        Assert.Equal("0", Scene);
        Assert.Contains("Loaded level Results", Do("frames 90"));
    }

    [Fact]
    public void TheCarDrivesTakesHitsBoostsAndIsFollowed()
    {
        Start("0");
        // The touch at 0.93 across is the gas pedal, which drives the rear wheels at 250.
        Do("touch 0.93 0.9", "frames 2");
        Assert.Equal(250f, Car.WheelColliderRL.motorTorque);
        Do("release", "hit Barrel 30", "frames 2");
        Assert.Equal(1f, Car.DamageCurrent);
        // 36 frames of nitro is one second, enough to move the car forward; the camera keeps 2.5
        // further along z and 5 above it.
        Do("enter Nitro", "frames 36");
        Assert.True(Car.rigidbody.velocity.z > 0.2f);
        Transform camera = GameObject.Find("Main Camera").transform;
        Assert.Equal(Car.transform.position.z + 2.5f, camera.position.z, 0.01f);
        Assert.Equal(Car.transform.position.y + 5f, camera.position.y, 0.01f);
        Do("hit Lava", "frames 1");
        Assert.True(LapTimeManagerScript.CarDestroyed);
    }

    [Fact]
    public void PedalsOnAndroidAxesOnPc()
    {
        Start("0");
        // The touch at 0.8 across is the brake: standing still, it reverses at half the gas
        // torque, -125, with no brake torque.
        Do("touch 0.8 0.9", "frames 2"); // brake, standing: reverse without braking
        Assert.Equal((-125f, 0f), (Car.WheelColliderFL.motorTorque, Car.WheelColliderFL.brakeTorque));
        Car.rigidbody.velocity = new Vector3(0, 0, 5);
        // Moving forward at 5, the same pedal brakes at 300; with no pedal the wheels get motor 0
        // and a brake of 50.
        Do("frames 2"); // moving forward: brakes
        Assert.Equal(300f, Car.WheelColliderFL.brakeTorque);
        Do("release", "frames 2");
        Assert.Equal((0f, 50f), (Car.WheelColliderFL.motorTorque, Car.WheelColliderFL.brakeTorque));

        // On PC the touch pedals do nothing and the Vertical axis drives instead, with the same
        // 250.
        Do("platform pc", "touch 0.93 0.9", "frames 2");
        Assert.Equal(0f, Car.WheelColliderFL.motorTorque);
        Do("axis Vertical 1", "frames 2");
        Assert.Equal(250f, Car.WheelColliderRR.motorTorque);
    }

    [Fact]
    public void ArrowsTurnTheCarOnlyInTheAir()
    {
        Start("0");
        // The arrows at 0.05 and 0.17 across pitch the car only off the road; on it the angular
        // velocity stays 0.
        Car.rigidbody.velocity = new Vector3(0, 0, 5);
        Do("touch 0.05 0.9", "frames 2");
        Assert.Equal(0f, Car.rigidbody.angularVelocity.x); // on the road
        // At height 5 the car is in the air, where the left arrow pitches it negative and the
        // right arrow, after 8 frames, positive.
        Car.transform.position = new Vector3(0, 5, 0);
        Do("frames 2");
        Assert.True(Car.rigidbody.angularVelocity.x < 0);
        Do("touch 0.17 0.9", "frames 8");
        Assert.True(Car.rigidbody.angularVelocity.x > 0);
    }

    [Fact]
    public void NitroLastsOneAndAHalfSeconds()
    {
        Start("0");
        // Taking the nitro hides the pickup and starts the thrust at once.
        Do("enter Nitro", "frames 1");
        Assert.True(Car.Nitro && Car.NitroThrust.emit);
        Assert.False(Active("Nitro"));
        // After 51 frames (1.42 s) nitro is still on; after 57 (1.58 s) the flag and the thrust
        // particles are both off.
        Do("frames 50"); // 1.4 s
        Assert.True(Car.Nitro);
        Do("frames 6");
        Assert.False(Car.Nitro || Car.NitroThrust.emit);
    }

    [Fact]
    public void WheelsFlyOffPastTheTyreLimitAndOnLava()
    {
        Start("0");
        // 30.5 on the right front tyre is past the limit that 25 in the dust test stays under, and
        // both front wheels go together: models hidden, loose wheel prefabs shown, collider radius
        // 0.
        Car.WheelFRAlignmentScript.DamageTire = 30.5f;
        Do("frames 2");
        Assert.True(Car.FrontWheelsDestroyed && !Car.RearWheelsDestroyed);
        Assert.False(Active("WheelFL") || Active("WheelFR"));
        Assert.True(Active("WheelFLPrefab") && Active("WheelFRPrefab"));
        Assert.Equal(0f, Car.WheelColliderFL.radius);

        // At z 700 the rear wheels reach lava, as TireOnLava shows, and are lost whatever their
        // wear.
        Car.transform.position = new Vector3(0, 1.1f, 700);
        Do("frames 2");
        Assert.True(Car.RearWheelsDestroyed && Car.WheelRRAlignmentScript.TireOnLava);
        Assert.True(Active("WheelRLPrefab"));
    }

    [Theory]
    [InlineData("damage")]
    [InlineData("lava")]
    [InlineData("upside down")]
    public void TheCarBlowsUpOnce(string how)
    {
        // Each way must set both static flags, play the explosion and bring health to 0.
        Start("0");
        if (how == "damage") Car.DamageBody = 100;
        if (how == "lava") Do("hit Lava");
        if (how == "upside down")
        {
            // Staying on the road upright does not destroy the car; the same contact after a 180
            // degree roll does.
            Do("stay Road");
            Assert.False(LapTimeManagerScript.CarDestroyed);
            Car.transform.rotation = Quaternion.Euler(0, 0, 180);
            Do("stay Road");
        }
        Do("frames 1");
        Assert.True(LapTimeManagerScript.CarDestroyed && LapTimeManagerScript.RaceFinishedForPlayer);
        Assert.True(Car.Explosion.emit && Script<AudioSource>("Car0/AudioSourceExplosion").isPlaying);
        Assert.Equal(0, Car.HealthCurrent);

        // With velocity cleared, a second blast would push the car again; velocity staying zero
        // shows the explosion ran once.
        Car.rigidbody.velocity = Vector3.zero;
        Do("hit Lava", "frames 1");
        Assert.Equal(Vector3.zero, Car.rigidbody.velocity); // no second blast
    }

    [Fact]
    public void WithSoundOffTheCarBoostsAndBlowsUpSilently()
    {
        // SFX 0 leaves the effects working (nitro on, car destroyed), but the thrust, explosion
        // and engine sources stay silent.
        Start("0", ("SFX", 0));
        Do("enter Nitro", "frames 2", "hit Lava", "frames 1");
        Assert.True(Car.Nitro && LapTimeManagerScript.CarDestroyed);
        Assert.False(Car.AudioSourceThrust.isPlaying || Car.AudioSourceExplosion.isPlaying || Car.AudioSourceEngine.isPlaying);
    }

    [Fact]
    public void DustBySpeedAndTyreDamage()
    {
        Start("0");
        // At speed 5 the whole tyres throw plain dust.
        Car.rigidbody.velocity = new Vector3(0, 0, 5);
        Do("frames 2");
        Assert.True(Car.WheelDustFL.emit && !Car.WheelDamageDustFL.emit);
        // Wear of 25 on the right front tyre switches the front wheels to damage dust, while the
        // rear wheels keep plain dust.
        Car.WheelFRAlignmentScript.DamageTire = 25;
        Do("frames 2");
        Assert.True(!Car.WheelDustFL.emit && Car.WheelDamageDustFL.emit);
        Assert.True(Car.WheelDustRL.emit); // the rear tyres are whole
        // At speed 1 no wheel throws either kind of dust.
        Car.rigidbody.velocity = new Vector3(0, 0, 1);
        Do("frames 2");
        Assert.False(Car.WheelDustRL.emit || Car.WheelDamageDustFL.emit);
    }

    [Fact]
    public void PauseStopsTimeAndSoundThenResumesAndBackLeavesForResults()
    {
        Start("0");
        // Pausing sets timeScale to 0 and pauses the AudioListener, so 36 frames leave
        // RaceTimeForCar unchanged.
        Do("enter StartLine", "frames 36");
        Click("StyleButtonPause");
        Assert.True(Time.timeScale == 0 && AudioListener.pause);
        Assert.True(Shows("GamePaused"));
        float raceTime = LapTimeManagerScript.RaceTimeForCar;
        Do("frames 36");
        Assert.Equal(raceTime, LapTimeManagerScript.RaceTimeForCar);
        // The same button resumes, and two frames later the time moves on again.
        Click("StyleButtonPause");
        Assert.True(Time.timeScale == 1 && !AudioListener.pause);
        Do("frames 2");
        Assert.True(LapTimeManagerScript.RaceTimeForCar > raceTime);

        // Back from the pause menu prints an interstitial ad call, loads Results and puts
        // timeScale back to 1, so the next scene runs.
        Click("StyleButtonPause");
        string printed = Click("StyleButtonBack");
        Assert.Contains("AdMob displayInterstital", printed);
        Assert.Contains("Loaded level Results", printed);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PropsBarrelNitroHolderCoinAndWaypoints()
    {
        Start("0");
        Transform holder = GameObject.Find("NitroHolder").transform, windmill = GameObject.Find("Windmill").transform;
        // After 10 frames the nitro holder and the windmill have both turned about y, and the coin
        // is not rendered.
        Do("frames 10");
        Assert.NotEqual(0f, holder.eulerAngles.y);
        Assert.NotEqual(0f, windmill.eulerAngles.y);
        Assert.False(GameObject.Find("Coin").renderer.enabled);
        Assert.Equal(new[] { "0", "1", "2", "3" }, WaypointsScript.ListOfWaypoints.Select(w => w.name));

        BarrelExplosionScript barrel = Script<BarrelExplosionScript>("Barrel");
        // A barrel hitting the road stays whole; a hit from the car at 10 plays the blast and its
        // sound and turns off its renderer and collider.
        Host.Collide("OnCollisionEnter", barrel.gameObject, GameObject.Find("Road"), Vector3.zero);
        Assert.False(barrel.BarrelIsDestroyed); // only the player's car blows it up
        Do("hit Barrel 10");
        Assert.True(barrel.Explosion.emit && barrel.ExplosionSoundAudioSource.isPlaying);
        Assert.False(barrel.renderer.enabled || barrel.collider.enabled);
        barrel.ExplosionSoundAudioSource.Stop();
        // With the collider off, a second hit finds no barrel, and the sound stopped above does
        // not start again.
        Assert.Contains("no Barrel here", Do("hit Barrel 10")); // its collider is off: nothing left to hit
        Assert.False(barrel.ExplosionSoundAudioSource.isPlaying);
    }
}
