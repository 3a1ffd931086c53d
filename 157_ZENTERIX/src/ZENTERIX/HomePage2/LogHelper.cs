/*
 * Forwards info and error lines to the BelvaTra log under the HomePage2 category, passing 2 as the
 * third argument, and swallows any exception the logger throws.
 */
namespace Zenterix.HomePage2
{
  public  class LogHelper
    {
        public static void LogInfo(string slog)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("HomePage2", slog, 2);
            }
            catch
            {
            }
        }
        public static void LogError(string slog)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("HomePage2", slog, 2);
            }
            catch
            {
            }
        }
    }
}
