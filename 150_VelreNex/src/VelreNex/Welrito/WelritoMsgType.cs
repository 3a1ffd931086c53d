/*
 * Enum of three message kinds; Unknown is first, so it is the default value 0.
 */
namespace VelreNex.Welrito
{
    public enum WelritoMsgType
    {
        Unknown,
        WelritoEvent,
        WelritoEventWithParam
    }
}
