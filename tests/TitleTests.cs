/*
 * Drives the title screen and its menus through keys, buttons and axes, reading camera priorities
 * and item labels. The camera for the active view is at priority 20 and the others at 10. The
 * highlighted item has dashes around its label. Two tests reach beyond one moment: the light value
 * saved in PlayerPrefs is read by a new scene, and Play starts the game only after a 2 s blend.
 */
using System.IO;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : GameTest
{
    int Priority(string camera) => Get<CinemachineClearShot>(camera).Priority;
    string Item(string name) => Get<Text>(name).text;

    [Fact]
    public void ReturnLeavesTheTitleTheHighlightMovesAndBackStepsBack()
    {
        // Return on the title switches to the main menu with Play highlighted.
        Engine.Key(KeyCode.Return);
        Assert.Equal(20, Priority("MainCam"));
        Assert.Equal(10, Priority("TitleCam"));
        Assert.Equal("-Play-", Item("Play"));

        // S moves the highlight down one item and restores the plain label.
        Engine.Key(KeyCode.S);
        Assert.Equal("Play", Item("Play"));
        Assert.Equal("-Options-", Item("Options"));

        Engine.Button("Back");
        Assert.Equal(20, Priority("TitleCam"));
        Assert.Equal(10, Priority("MainCam"));
    }

    [Fact]
    public void TheHighlightMovesOneStepPerPushOfTheStickAndStopsAtTheEnds()
    {
        Engine.Key(KeyCode.Return);
        // A held stick moves the highlight one item in a second. It must return to 0 for a frame
        // before the next push counts.
        Engine.Axis("Vertical", -1);
        Engine.Run(1);
        Assert.Equal("-Options-", Item("Options"));

        Engine.Axis("Vertical", 0);
        Engine.Frame();
        Engine.Axis("Vertical", -1);
        Engine.Frame();
        Assert.Equal("-Controls-", Item("Controls"));

        Engine.Axis("Vertical", 0);
        // From Controls, three presses reach Quit, the last item. Four W presses from Quit stop at
        // Play instead of wrapping round.
        for (int i = 0; i < 3; i++)
        {
            Engine.Key(KeyCode.DownArrow);
        }
        Assert.Equal("-Quit-", Item("Quit"));
        for (int i = 0; i < 4; i++)
        {
            Engine.Key(KeyCode.W);
        }
        Assert.Equal("-Play-", Item("Play"));
    }

    [Fact]
    public void TheLightSliderSetsTheAmbientLightAndTheNextStartReadsIt()
    {
        TitleScreenManager title = Get<TitleScreenManager>("TitleScreen");
        Engine.Key(KeyCode.Return);
        Engine.Key(KeyCode.S);
        Engine.Key(KeyCode.Return);
        // Holding Horizontal for 0.5 s brings the slider to about 0.5. The ambient light is the
        // lerp between darkest and lightest at that value, and the value is saved under Light.
        Engine.Axis("Horizontal", 1);
        Engine.Run(.5f);
        float light = Get<Slider>("LightSlider").value;
        Assert.Equal(.5f, light, .03f);
        Assert.Equal(Color.Lerp(title.darkest, title.lightest, light), RenderSettings.ambientLight);
        Assert.Equal(light, PlayerPrefs.GetFloat("Light"));

        // Reset and a white ambient light clear the old state. The new scene's first frame reads
        // the saved Light back into its slider and the ambient colour.
        Engine.Reset();
        RenderSettings.ambientLight = Color.white;
        Scene next = new Scene();
        Engine.Frame();
        Assert.Equal(light, next["LightSlider"].GetComponent<Slider>().value);
        Assert.Equal(Color.Lerp(title.darkest, title.lightest, light), RenderSettings.ambientLight);
    }

    [Fact]
    public void ReturnInControlsTogglesInvert()
    {
        Engine.Key(KeyCode.Return);
        Engine.Key(KeyCode.S);
        Engine.Key(KeyCode.S);
        Engine.Key(KeyCode.Return);
        Assert.Equal(20, Priority("ControlCam"));

        // Each Return in the controls view flips Invert between 1 and 0, and the checkmark follows
        // it.
        Engine.Key(KeyCode.Return);
        Assert.Equal(1, PlayerPrefs.GetInt("Invert"));
        Assert.True(Get<Image>("Checkmark").enabled);
        Engine.Key(KeyCode.Return);
        Assert.Equal(0, PlayerPrefs.GetInt("Invert"));
        Assert.False(Get<Image>("Checkmark").enabled);
    }

    [Fact]
    public void PlayHandsOverToThePlayerCameraAndStartsTheGameAfterTheBlend()
    {
        Engine.Key(KeyCode.Return);
        Engine.Key(KeyCode.Return);
        Assert.Equal(1, Count("sound Validate from TitleScreen"));
        Assert.Equal(20, Priority("PlayerCam"));
        Assert.Equal(10, Priority("MainCam"));

        // The game starts between 1.8 and 2 s after Play, and the player stays inactive until
        // then.
        Engine.Run(1.8f);
        Assert.False(GameManager.Instance.GameStarted);
        Assert.False(scene["Player"].activeSelf);
        Engine.Run(.2f);
        Assert.True(GameManager.Instance.GameStarted);
        Assert.True(scene["Player"].activeSelf);
        Assert.False(scene["TitleItems"].activeSelf);
    }

    [Fact]
    public void QuitInTheMainMenuQuits()
    {
        Engine.Key(KeyCode.Return);
        for (int i = 0; i < 3; i++)
        {
            Engine.Key(KeyCode.S);
        }
        Assert.False(Engine.QuitRequested);
        Engine.Key(KeyCode.Return);
        Assert.True(Engine.QuitRequested);
    }

    [Theory]
    [InlineData(null, "Press Enter")]
    [InlineData("Pad", "Press A")]
    public void TheHintReadsTheControllerOrTheKeyboardText(string pad, string hint)
    {
        // Without a connected pad the hint shows the keyboard text.
        if (pad != null)
        {
            Engine.Pad(pad);
        }
        Engine.Frame();
        Assert.Equal(hint, Item("Hint"));
    }

    [Fact]
    public void BackFromOptionsLeavesOnlyTheMainViewAtTwenty()
    {
        Engine.Key(KeyCode.Return);
        Engine.Key(KeyCode.S);
        Engine.Key(KeyCode.Return);
        Assert.Equal(20, Priority("OptionsCam"));

        // Back from options must lower OptionsCam to 10 so only MainCam stays at 20.
        Engine.Button("Back");
        Assert.Equal(20, Priority("MainCam"));
        Assert.Equal(10, Priority("OptionsCam"));
    }
}
