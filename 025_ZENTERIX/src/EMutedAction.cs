/*
 * Mute actions numbered 0 to 2: mute speech, blacklist, mute IP.
 */
namespace ZENTERIX
{
    public enum EMutedAction
    {
        EMA_MuteSpeak = 0,
        EMA_AddBlackList = 1,
        EMA_MuteIP = 2,
    };
}
