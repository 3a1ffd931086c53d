namespace Zenterix.AppletLiveProxy
{
    class LogHelper
    {
        public static void LogInfo(string sText)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("AppletLiveProxy", sText, 2);
            }
            catch
            {
            }
        }

        public static void LogError(string sText, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("AppletLiveProxy", sText, iStack);
            }
            catch
            {
            }
        }
    }
}
