namespace CloudGame
{
    /// <summary>
    /// The button or axis a GamePadInput (btn) carries. The D-pad is one input whose press holds
    /// the direction bits (1 up, 2 down, 4 left, 8 right).
    /// </summary>
    public enum GamePadInputBtn
    {
        Pad_A = 0,
        Pad_B,
        Pad_X,
        Pad_Y,
        Pad_Back,
        Pad_Start,
        Pad_LeftShoulder,
        Pad_RightShoulder,
        Pad_LeftStick,
        Pad_RightStick,
        Pad_LeftTrigger,
        Pad_RightTrigger,
        Pad_Dpad_Up
    }
}
