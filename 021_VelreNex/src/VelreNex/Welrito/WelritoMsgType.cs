/*
 * Codes Welrito messages: event is 1, event with parameter is 2.
 */
namespace VelreNex.Welrito
{
    public enum WelritoMsgType
    {
        Unknown = 0,
        WelritoEvent = 0x1,
        WelritoEventWithParam = 0x2,
    }
}
