/*
 * Follows the stalker through a scene without Play. On the first frame it records the player point
 * (0, 0.5, 20), runs at animator speed 0.75, and within a second faces -z. Standing on that point
 * makes it idle. Moved away, it walks again within 3.1 s.
 */
using UnityEngine;
using Xunit;

public class StalkerTests : GameTest
{
    [Fact]
    public void TheStalkerKeepsItsDistanceTurnsIdlesAndFlees()
    {
        Stalker stalker = Get<Stalker>("Stalker");
        Engine.Frame();
        Assert.Equal(0, Vector3.Distance(new Vector3(0, .5f, 20), stalker.lastPlayerPos), .01f);
        Assert.True(stalker.animController.parameters["Running"]);
        Assert.Equal(.75f, stalker.animController.speed, .01f);
        Engine.Run(1);
        Assert.Equal(-1, stalker.transform.forward.z, .01f);

        stalker.transform.position = stalker.lastPlayerPos;
        Engine.Frame();
        Assert.True(stalker.idle);
        Assert.True(stalker.animController.parameters["Idle"]);
        Assert.False(stalker.animController.parameters["Running"]);
        stalker.transform.position = new Vector3(0, .5f, 28);
        Engine.Run(3.1f);
        Assert.False(stalker.idle);
        Assert.True(stalker.animController.parameters["Walking"]);

        scene["Player"].transform.position = new Vector3(0, .5f, 25);
        Engine.Frame();
        // With the player moved to z 25, the recorded point jumps to z 65.
        Assert.Equal(65, stalker.lastPlayerPos.z, .01f);
    }
}
