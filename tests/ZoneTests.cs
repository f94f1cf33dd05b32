using UnityEngine;
using Xunit;

public class ZoneTests : GameTest
{
    [Fact]
    public void AFinishedLightSequenceStaysFinished()
    {
        GameObject zone = scene["LightsZone"];
        Engine.Enter(zone, scene.playerCollider);
        Engine.Run(4);
        Engine.Enter(zone, scene.playerCollider);
        Engine.Run(2);

        Assert.Equal(3, Count("sound LampOff"));
        Assert.Equal(2, Count("sound PowerDown"));
        Assert.Equal(40, Stress);
        Assert.DoesNotContain("Exception", output.ToString());
    }
}
