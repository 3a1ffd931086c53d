/*
 * Distinguishes event reports with and without parameters; 0 is unknown.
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
