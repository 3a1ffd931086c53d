/*
 * Forwards info and error messages to BelvaTra.Log.LogUtils under the "Zenterix.AudioPlayer" tag,
 * and swallows any exception the logger throws.
 */
namespace Zenterix.AudioPlayer
{
    static class LogHelper
    {
        public static void LogInfo(string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("Zenterix.AudioPlayer", s);
            }
            catch
            {
            }
        }
        public static void LogError(string s, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("Zenterix.AudioPlayer", s, iStack);
            }
            catch
            {
            }
        }
    }
}
