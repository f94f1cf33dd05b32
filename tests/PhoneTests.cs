using UnityEngine;
using Xunit;

public class PhoneTests : GameTest
{
    [Fact]
    public void HoldingTheDpadStillDrainsAndShowsTheBattery()
    {
        Play();
        PhoneInteraction phone = Get<PhoneInteraction>("HandPhone");
        Engine.Key(KeyCode.P);
        Engine.Key(KeyCode.LeftArrow);
        Engine.Key(KeyCode.E);
        Engine.Key(KeyCode.P);
        Engine.Axis("DpadX", 1);
        float before = phone.batteryLife;

        Engine.Run(4);
        Assert.Equal(2, phone.appArrayIndex);
        Assert.Equal(before - 2, phone.batteryLife, .01f);
        Assert.Equal("98%", Get<UnityEngine.UI.Text>("HandBatteryText").text);
    }
}
