namespace VelreNex.Welrito {
    /// <summary>
    /// Values by position: WelritoEvent 1, WelritoEventWithParam 2.
    /// </summary>
    public enum WelritoMsgType
    {
        Unknown = 0,
        WelritoEvent ,
        WelritoEventWithParam,
    }
}
