/*
 * Tests WheelAlignmentWithDamage on its own. A car rigidbody carries a WheelCollider child 0.5
 * below it, a separate wheel object reads that collider, and a 20 by 20 ground collider sits at
 * the origin. Each test moves the body, steps frames through Host and then reads the tyre wear and
 * the lava flag the wheel script keeps. xUnit builds a new instance for each test, so Host is
 * reset into a fresh temporary folder every time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tyre wear of WheelAlignmentWithDamage, on a wheel, its collider, a car body and ground made with the stand-in.
public class WheelAlignmentWithDamageTests
{
    readonly Rigidbody body;
    readonly WheelAlignmentWithDamage wheel;
    readonly GameObject ground;

    public WheelAlignmentWithDamageTests()
    {
        Host.Reset(Directory.CreateTempSubdirectory().FullName);
        Application.targetFrameRate = 50; // one physics step a frame
        ground = new GameObject("Ground");
        ground.AddComponent<Collider>().size = new Vector3(20, 1, 20);
        body = new GameObject("Car").AddComponent<Rigidbody>();
        GameObject wheelCollider = new GameObject("WheelColliderFR");
        wheelCollider.transform.parent = body.transform;
        // With the body at 1.5 the collider sits at 1.0, and its radius of 0.4 plus 0.2 of
        // suspension give it 0.6 of reach.
        wheelCollider.transform.localPosition = new Vector3(0, -0.5f, 0);
        WheelCollider collider = wheelCollider.AddComponent<WheelCollider>();
        collider.radius = 0.4f;
        collider.suspensionDistance = 0.2f;
        wheel = new GameObject("WheelFR").AddComponent<WheelAlignmentWithDamage>();
        wheel.CorrespondingCollider = collider;
    }

    /// <summary>
    /// A landing takes three frames: in the air at 5, at 1.5 with the given downward speed, then
    /// still at 1.5 with none, so the next call starts from the air again.
    /// </summary>
    void LandAt(float downwardSpeed)
    {
        body.transform.position = new Vector3(0, 5, 0);
        Host.Frame();
        body.transform.position = new Vector3(0, 1.5f, 0);
        body.velocity = new Vector3(0, -downwardSpeed, 0);
        Host.Frame();
        body.velocity = Vector3.zero;
        body.transform.position = new Vector3(0, 1.5f, 0);
        Host.Frame();
    }

    [Fact]
    public void LandingsWearTheTyreByTheirImpact()
    {
        // The impact is the downward speed squared: 900 counts as hard and adds 1, 100 as soft and
        // adds 0.25 to make 1.25, and 25 adds nothing.
        LandAt(30); // 900: hard
        Assert.Equal(1f, wheel.DamageTire);
        LandAt(10); // 100: soft
        Assert.Equal(1.25f, wheel.DamageTire);
        LandAt(5); // 25: no wear
        Assert.Equal(1.25f, wheel.DamageTire);
        Host.Frame(); // staying on the ground is no landing
        Assert.Equal(1.25f, wheel.DamageTire);
        Assert.False(wheel.TireOnLava);
    }

    [Fact]
    public void GroundTaggedLavaSetsTireOnLava()
    {
        // The first contact with ground tagged Lava sets the flag without wearing the tyre.
        ground.tag = "Lava";
        body.transform.position = new Vector3(0, 1.5f, 0);
        Host.Frame();
        Assert.True(wheel.TireOnLava);
        Assert.Equal(0f, wheel.DamageTire);
    }
}
