namespace Zenterix.AppletProxy
{
    class LogHelper
    {
        public static void LogInfo(string sText)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("AppletProxy", sText, 2);
            }
            catch
            {
            }
        }

        public static void LogError(string sText, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("AppletProxy", sText, iStack);
            }
            catch
            {
            }
        }
    }
}
