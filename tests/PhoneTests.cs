/*
 * Drives the handheld phone and the world phone through keys, buttons and axes after Play. It
 * checks app selection, the flashlight's battery drain, stress, the low-battery warning and the
 * dead-battery lock. Alpha reads an app image's transparency: the selected app shows 1 and the
 * others 0.5. Battery values are read from the components and from the battery text and fill
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PhoneTests : GameTest
{
    public PhoneTests()
    {
        Play();
    }

    float Alpha(string app) => Get<Image>(app).color.a;

    [Fact]
    public void TheHandheldPhoneOpensItsAppsAndItsFlashlightDrainsTheBattery()
    {
        PhoneInteraction phone = Get<PhoneInteraction>("HandPhone");
        // P raises the phone with App2 selected. RightArrow then E opens the messages app and
        // hides App3.
        Engine.Key(KeyCode.P);
        Assert.True(scene["PhoneSprite"].activeSelf);
        Assert.Equal(1, Alpha("App2"));
        Engine.Key(KeyCode.RightArrow);
        Engine.Key(KeyCode.E);
        Assert.True(scene["HandMessages"].activeSelf);
        Assert.False(scene["App3"].activeSelf);

        // Two presses of P lower and raise the phone again. LeftArrow then E picks the flashlight,
        // which lowers the phone while the light stays on.
        Engine.Key(KeyCode.P);
        Engine.Key(KeyCode.P);
        Engine.Key(KeyCode.LeftArrow);
        Engine.Key(KeyCode.E);
        Assert.True(scene["HandFlashlight"].activeSelf);
        Assert.False(phone.phoneActive);
        // After 10 s of light the text reads 95% and the fill image 0.95, so the two show the same
        // value.
        Engine.Run(10);
        Assert.Equal("95%", Get<Text>("HandBatteryText").text);
        Assert.Equal(.95f, Get<Image>("HandBattery").fillAmount, .001f);

        float before = phone.batteryLife;
        Engine.Button("Phone");
        Engine.Key(KeyCode.E);
        // The Phone button followed by E costs 10 battery plus another 0.02, and the phone ends up
        // down again.
        Assert.Equal(before - 10 - .02f, phone.batteryLife, .001f);
        Assert.False(phone.phoneActive);
    }

    [Fact]
    public void TheHandheldPhoneStaysWithinItsAppsOneStepPerPushAndShutWhenDead()
    {
        PhoneInteraction phone = Get<PhoneInteraction>("HandPhone");
        Engine.Key(KeyCode.P);
        Engine.Key(KeyCode.RightArrow);
        Engine.Key(KeyCode.RightArrow);
        // Two RightArrow presses from App2 reach index 2, the last app.
        Assert.Equal(2, phone.appArrayIndex);
        Engine.Frame();
        // Holding DpadX at -1 for a whole second moves only one step. The axis must go back to 0
        // for a frame before the next push counts.
        Engine.Axis("DpadX", -1);
        Engine.Run(1);
        Assert.Equal(1, phone.appArrayIndex);
        Engine.Axis("DpadX", 0);
        Engine.Frame();
        Engine.Axis("DpadX", -1);
        Engine.Frame();
        Engine.Axis("DpadX", 0);
        // LeftArrow at index 0 leaves the index at 0, so the selection never leaves the app list.
        Engine.Key(KeyCode.LeftArrow);
        Assert.Equal(0, phone.appArrayIndex);
        Assert.Equal(1, Alpha("App1"));
        Assert.Equal(.5f, Alpha("App2"));

        // Once a frame has seen the zero battery, P no longer raises the phone or shows its
        // sprite.
        phone.batteryLife = 0;
        Engine.Frame();
        Engine.Key(KeyCode.P);
        Assert.False(phone.phoneActive);
        Assert.False(scene["PhoneSprite"].activeSelf);
    }

    [Fact]
    public void HoldingTheDpadStillDrainsAndShowsTheBattery()
    {
        PhoneInteraction phone = Get<PhoneInteraction>("HandPhone");
        Engine.Key(KeyCode.P);
        Engine.Key(KeyCode.LeftArrow);
        Engine.Key(KeyCode.E);
        Engine.Key(KeyCode.P);
        // Holding DpadX while the flashlight is on does not stop the drain: 4 s take 2 battery,
        // and the text reads 98%.
        Engine.Axis("DpadX", 1);
        float before = phone.batteryLife;

        Engine.Run(4);
        Assert.Equal(before - 2, phone.batteryLife, .01f);
        Assert.Equal("98%", Get<Text>("HandBatteryText").text);
    }

    [Fact]
    public void TheWorldPhoneIsUpWhileHeldWithItsFlashlightAndMessages()
    {
        WorldPhoneScript phone = Get<WorldPhoneScript>("WorldPhone");
        // Holding the Phone axis raises the world phone to activatePosition with one unlock sound.
        Engine.Axis("Phone", 1);
        Engine.Run(1);
        Assert.True(scene["Apps"].activeSelf);
        Assert.Equal(1, Count("sound PhoneUnlock"));
        Assert.Equal(phone.activatePosition, phone.transform.localPosition);

        Engine.Button("Flashlight");
        Engine.Button("Messages");
        Assert.True(scene["Flashlight"].activeSelf);
        Assert.True(scene["MessageBox"].activeSelf);
        Assert.False(scene["Apps"].activeSelf);
        float battery = phone.batteryLife;
        float stress = Stress;
        // With the flashlight and messages open, 10 s drain 4 battery and lower stress by 10.
        Engine.Run(10);
        Assert.Equal(battery - 4, phone.batteryLife, .01f);
        Assert.Equal("96%", Get<Text>("BatteryText").text);
        Assert.Equal(stress - 10, Stress, .01f);

        // Releasing the Phone axis closes the flashlight and message box and returns the phone to
        // idlePosition.
        Engine.Axis("Phone", 0);
        Engine.Run(1);
        Assert.False(phone.phoneActive);
        Assert.False(scene["Flashlight"].activeSelf);
        Assert.False(scene["MessageBox"].activeSelf);
        Assert.Equal(phone.idlePosition, phone.transform.localPosition);
    }

    [Fact]
    public void TheWorldPhoneWarnsOfALowBatteryOnceAndLocksWhenDead()
    {
        WorldPhoneScript phone = Get<WorldPhoneScript>("WorldPhone");
        // Starting 0.1 above lowBattery, 4 s of flashlight cross the threshold, giving one warning
        // sound and a red battery image.
        phone.batteryLife = phone.lowBattery + .1f;
        Engine.Axis("Phone", 1);
        Engine.Frame();
        Engine.Button("Flashlight");
        Engine.Run(4);
        Assert.Equal(1, Count("sound MessageReceived from WorldPhone"));
        Assert.Equal(Color.red, Get<Image>("Battery").color);

        // Once the battery is dead, Flashlight no longer lights. BatteryDead shows, the apps stay
        // hidden and no second warning is played.
        phone.batteryLife = 0;
        Engine.Frame();
        Engine.Button("Flashlight");
        Engine.Frame();
        Assert.True(scene["BatteryDead"].activeSelf);
        Assert.False(scene["Flashlight"].activeSelf);
        Assert.False(scene["Apps"].activeSelf);
        Assert.Equal(1, Count("sound MessageReceived from WorldPhone"));
    }
}
