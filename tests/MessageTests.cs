using UnityEngine;
using Xunit;

public class MessageTests : GameTest
{
    [Fact]
    public void MessagesDueTogetherArriveInTheSameFrame()
    {
        // The scene's second and third messages are both due at 8 s.
        Play();
        Transform box = scene["MessageBox"].transform;
        while (box.childCount < 2)
        {
            Engine.Frame();
        }
        Assert.Equal(3, box.childCount);
    }
}
