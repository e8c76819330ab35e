// Replacement for XInputDotNetPure's gamepad vibration: keeps the motor values set for each pad.
namespace XInputDotNetPure
{
    public enum PlayerIndex
    {
        One,
        Two,
        Three,
        Four
    }

    public static class GamePad
    {
        static readonly float[] leftMotor = new float[4];
        static readonly float[] rightMotor = new float[4];

        public static void SetVibration(PlayerIndex playerIndex, float leftMotorValue, float rightMotorValue)
        {
            leftMotor[(int)playerIndex] = leftMotorValue;
            rightMotor[(int)playerIndex] = rightMotorValue;
        }
    }
}
