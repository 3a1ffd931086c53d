namespace RalsaVel
{
    /// <summary>
    /// The push-to-talk key: a Windows virtual-key code, as the keyboard hook process sends it in wParam
    /// and the host in AudioSpeekMode.vKey.
    /// </summary>
    public enum KeyBoardKeys
    {
        KEY_V = 0x56,
    }

    /// <summary>
    /// AudioSpeekMode.iMode: 046's rooms send 0 for free speaking and 1 for push-to-talk.
    /// </summary>
    public enum MikeSpeakingMode
    {
        noPress2Speak = 0,
        press2Speak = 1,
    }

    /// <summary>
    /// The client products StartArgs.iHyAudioClientType names; their values are not in the code.
    /// </summary>
    public enum AppType
    {
        EMCL = 0,
        EKL = 1,
    }
}
