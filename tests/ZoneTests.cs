/*
 * Moves the player collider into and out of the scene's trigger zones and checks what each zone
 * does. The effects covered are sounds, walk speed, stress, lamps, and objects or animators set
 * going. Stress starts at 0 in every test and is read from GameManager. Lit counts a lamp as on
 * while either its Bulb or its Glow object is active.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class ZoneTests : GameTest
{
    void Enter(string zone) => Engine.Enter(scene[zone], scene.playerCollider);
    void Exit(string zone) => Engine.Exit(scene[zone], scene.playerCollider);
    bool Lit(string lamp) => scene[lamp + "Bulb"].activeSelf || scene[lamp + "Glow"].activeSelf;

    [Fact]
    public void APositionalSoundZonePostsItsEventOnce()
    {
        Enter("CreakZone");
        // The second entry posts nothing more.
        Enter("CreakZone");
        Assert.Equal(1, Count("sound FloorCreak from CreakZone"));
    }

    [Fact]
    public void ARunZoneSetsTheWalkSpeedToRunSpeedAndRaisesStress()
    {
        Enter("RunZone");
        Assert.Equal(10, Get<ModifiedFirstPersonController>("Player").m_WalkSpeed);
        Assert.Equal(30, Stress);
    }

    [Fact]
    public void LightsGoOffOneByOneAfterEntry()
    {
        Enter("LightsZone");
        Assert.Equal(20, Stress);
        Assert.Equal(1, Count("sound PowerDown from LightsZone"));
        // After 1.1 s only Lamp1 is off. After 3.3 s in all, Lamp3 is off too, so the lamps go out
        // about one per second.
        Engine.Run(1.1f);
        Assert.False(Lit("Lamp1"));
        Assert.True(Lit("Lamp2"));
        Assert.Equal(1, Count("sound LampOff from Lamp1"));
        Engine.Run(2.2f);
        Assert.False(Lit("Lamp3"));
        Assert.Equal(3, Count("sound LampOff"));
    }

    [Fact]
    public void AFinishedLightSequenceStaysFinished()
    {
        Enter("LightsZone");
        Engine.Run(4);
        // Entering again after the sequence has finished plays PowerDown and raises stress again,
        // to 40 in all. No lamp switches off a second time and no exception is printed.
        Enter("LightsZone");
        Engine.Run(2);

        Assert.Equal(3, Count("sound LampOff"));
        Assert.Equal(2, Count("sound PowerDown"));
        Assert.Equal(40, Stress);
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void AShadyLightGoesOffAndComesBackAfterOffDuration()
    {
        Enter("ShadyZone");
        Assert.Equal(20, Stress);
        // Both lights are off at 2.9 s and back on by 3.1 s.
        Engine.Run(2.9f);
        Assert.False(scene["ShadyLight1"].activeSelf);
        Assert.False(scene["ShadyLight2"].activeSelf);
        Engine.Run(.2f);
        Assert.True(scene["ShadyLight1"].activeSelf);
        Assert.True(scene["ShadyLight2"].activeSelf);
    }

    [Fact]
    public void StressZonesApplyOnceOnTheirOwnSide()
    {
        // Each zone acts once, however often it is entered or left. CalmZone leaves stress at -10
        // and FearZone brings it back up by 10.
        Enter("CalmZone");
        Enter("CalmZone");
        Exit("CalmZone");
        Assert.Equal(-10, Stress);
        Enter("FearZone");
        Exit("FearZone");
        Exit("FearZone");
        Assert.Equal(0, Stress);
    }

    [Fact]
    public void TriggerZonesStartAnAnimatorOrAnObject()
    {
        Enter("AnimZone");
        Assert.True(Get<Animator>("Door").enabled);
        Assert.Equal(20, Stress);
        // StartZone activates the Ghost without adding stress.
        Enter("StartZone");
        Assert.True(scene["Ghost"].activeSelf);
        Assert.Equal(20, Stress);
    }
}
