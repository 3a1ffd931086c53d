/*
 * Message kinds: unknown, a plain event, or an event that carries a parameter.
 */
namespace VelreNex.Welrito
{
    public enum WelritoMsgType
    {
        Unknown = 0,
        WelritoEvent,
        WelritoEventWithParam
    };
}
