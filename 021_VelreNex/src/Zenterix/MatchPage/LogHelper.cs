/*
 * Wraps LogUtils to log info and errors under the source "Zenterix.MatchPage"; exceptions from
 * logging are swallowed so callers never see them.
 */
namespace Zenterix.MatchPage
{
    class LogHelper
    {
        public static void LogInfo(string sText)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("Zenterix.MatchPage", sText, 2);
            }
            catch
            {
            }
        }

        public static void LogError(string sText)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("Zenterix.MatchPage", sText, 2);
            }
            catch
            {
            }
        }
    }
}
