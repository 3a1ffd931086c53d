/*
 * Welrito message kinds: Unknown 0, WelritoEvent 1 and WelritoEventWithParam 2.
 */
namespace VelreNex.Welrito
{
    public enum WelritoMsgType : int
    {
        Unknown,
        WelritoEvent,
        WelritoEventWithParam
    }
}
