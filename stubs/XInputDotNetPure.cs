// Stand-in for the XInput gamepad library XInputDotNetPure: prints the vibration a pad would get.
using System;

namespace XInputDotNetPure
{
    public enum PlayerIndex
    {
        One, Two, Three, Four
    }

    public static class GamePad
    {
        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            Console.WriteLine(FormattableString.Invariant($"pad {playerIndex} vibrates {leftMotor}, {rightMotor}"));
        }
    }
}
