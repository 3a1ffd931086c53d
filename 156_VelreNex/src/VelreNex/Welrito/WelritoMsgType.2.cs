/*
 * Declares Welrito message kinds: an event with or without a parameter.
 */
namespace VelreNex.Welrito
{
    public enum WelritoMsgType
    {
        Unknown = 0,
        WelritoEvent = 1,
        WelritoEventWithParam = 2,
    }

}
