/*
 * Message kinds numbered 0 to 2; Unknown is the zero default.
 */
namespace VelreNex.Welrito
{
    public enum WelritoMsgType
    {
        Unknown,
        WelritoEvent,
        WelritoEventWithParam,
    }
}
