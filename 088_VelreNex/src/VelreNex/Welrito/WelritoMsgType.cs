/*
 * Message kinds numbered implicitly from 0, so Unknown is the default value.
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
