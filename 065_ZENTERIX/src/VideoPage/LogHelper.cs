using BelvaTra.Log;

namespace Zenterix.VideoPage
{
    /// <summary>
    /// Writes the page's logs under the "VideoPage" tag.
    /// </summary>
    public class LogHelper
    {
        public static void LogInfo(string log)
        {
            try
            {
                LogUtils.Log("VideoPage", log);
            }
            catch
            {
            }
        }

        public static void LogError(string log)
        {
            try
            {
                LogUtils.Error("VideoPage", log);
            }
            catch
            {
            }
        }
    }
}
