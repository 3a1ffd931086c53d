/*
 * Numbers Welrito message kinds 0 to 2, with Unknown as the zero default.
 */
namespace VelreNex.Welrito
{
    public enum WelritoMsgType : int
    {
        Unknown = 0,
        WelritoEvent = 1,
        WelritoEventWithParam = 2,
    }
}
