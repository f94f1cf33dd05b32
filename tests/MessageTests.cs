/*
 * Checks the in-game message box once the game has started. It covers timed messages, a trigger
 * zone that adds a message and raises stress, how a dead world-phone battery changes the alert,
 * and periodic player noises. Each test begins after Play, so the scene clock has already run 2 s.
 * Message text and positions are read through Box and Text, and printed sound and vibration lines
 * through Count.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MessageTests : GameTest
{
    public MessageTests()
    {
        Play();
    }

    Transform Box => scene["MessageBox"].transform;
    /// <summary>
    /// Reads the Text component under the n-th child of the box, so it throws if fewer than n+1
    /// messages have arrived.
    /// </summary>
    string Text(int message) => Box.GetChild(message).GetComponentInChildren<Text>().text;

    [Fact]
    public void TimedMessagesStackInTheMessageBoxWithANotification()
    {
        // With Play's 2 s already gone, 2.8 s more still falls short of the first message, and the
        // following 0.2 s crosses its due time.
        Engine.Run(2.8f);
        Assert.Equal(0, Box.childCount);
        Engine.Run(.2f);
        Assert.Equal("Are you home yet?", Text(0));
        // Messages stack downwards: the first sits at y 16 and the third at y -18.
        Assert.Equal(new Vector3(-.7f, 16), Box.GetChild(0).localPosition);
        Assert.True(scene["Notification"].activeSelf);
        Assert.Equal(1, Count("sound MessageReceived from TextMessages"));
        Assert.Equal(1, Count("pad One vibrates 1, 1"));

        Engine.Run(5);
        Assert.Equal("Don't turn around.", Text(2));
        Assert.Equal(new Vector3(-.7f, -18), Box.GetChild(2).localPosition);
    }

    [Fact]
    public void MessagesDueTogetherArriveInTheSameFrame()
    {
        // The scene's second and third messages are both due at 8 s.
        while (Box.childCount < 2)
        {
            Engine.Frame();
        }
        Assert.Equal(3, Box.childCount);
    }

    [Fact]
    public void ATextMessageZoneStacksItsMessageAtTheSharedCursorOnce()
    {
        GameObject zone = scene["TextZone"];
        Engine.Enter(zone, scene.playerCollider);
        Engine.Enter(zone, scene.playerCollider);
        Assert.Equal(20, Stress);
        Assert.Equal(1, Box.childCount);
        Assert.Equal("I can see you.", Text(0));
        Assert.Equal(new Vector3(-.7f, 16), Box.GetChild(0).localPosition);
        // After placing its message at y 16, the zone leaves the shared cursor in GameManager at
        // -1.
        Assert.Equal(-1, GameManager.Instance.yCurrent);
        Assert.Equal(1, Count("sound MessageReceived from TextZone"));
        Assert.True(scene["Notification"].activeSelf);
    }

    [Fact]
    public void ATextMessageZoneIsSilentWithADeadBattery()
    {
        // With the world phone's battery at zero the message is still added, but neither the sound
        // nor the vibration line is printed.
        Get<WorldPhoneScript>("WorldPhone").batteryLife = 0;
        Engine.Enter(scene["TextZone"], scene.playerCollider);
        Assert.Equal("I can see you.", Text(0));
        Assert.Equal(0, Count("sound MessageReceived"));
        Assert.Equal(0, Count("pad One vibrates"));
    }

    [Fact]
    public void PlayerNoisesComeEveryThirtyToThirtyNineSecondsFromTwenty()
    {
        string[] points = { "(0.00, 1.00, 0.00)", "(0.00, 1.00, -3.00)", "(-3.00, 1.00, 0.00)", "(3.00, 1.00, 0.00)" };
        // The first noise has not come after 17 s but has come after 18 s.
        Engine.Run(17);
        Assert.Equal(0, Count("sound PlayerNoiseEvents"));
        Engine.Run(1);
        Assert.Equal(1, Count("sound PlayerNoiseEvents"));
        // The text after "from New Game Object at", up to the end of its line, must be one of the
        // four points.
        Assert.Contains(output.ToString().Split("PlayerNoiseEvents from New Game Object at ")[1].Split('\n')[0].Trim(), points);
        // 29.8 s later is still inside the shortest gap, so there is no second noise yet. The next
        // 9.5 s pass the longest gap, so exactly one more arrives.
        Engine.Run(29.8f);
        Assert.Equal(1, Count("sound PlayerNoiseEvents"));
        Engine.Run(9.5f);
        Assert.Equal(2, Count("sound PlayerNoiseEvents"));
    }
}
