using Cinemachine;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void BackFromOptionsLeavesOnlyTheMainViewAtTwenty()
    {
        Engine.Key(KeyCode.Return);
        Engine.Key(KeyCode.S);
        Engine.Key(KeyCode.Return);
        Assert.Equal(20, Get<CinemachineClearShot>("OptionsCam").Priority);

        Engine.Button("Back");
        Assert.Equal(20, Get<CinemachineClearShot>("MainCam").Priority);
        Assert.Equal(10, Get<CinemachineClearShot>("OptionsCam").Priority);
    }
}
