using BelvaTra.Log;

namespace Zenterix.VideoPlayer
{
    /// <summary>
    /// The player plug-in's log, under its own category; the ad lines carry the ad's name.
    /// </summary>
    public static class LogHelper
    {
        public static void LogInfo(string s)
        {
            try
            {
                LogUtils.Log("VideoPlayer", s, 2);
            }
            catch
            {
            }
        }

        public static void LogError(string s)
        {
            try
            {
                LogUtils.Error("VideoPlayer", s, 2);
            }
            catch
            {
            }
        }

        public static void AdvLogInfo(string sAdvName, string s)
        {
            LogInfo(sAdvName + ": " + s);
        }

        public static void AdvLogError(string sAdvName, string s)
        {
            LogError(sAdvName + ": " + s);
        }
    }
}
