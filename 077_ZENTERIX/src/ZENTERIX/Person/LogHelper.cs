namespace Zenterix.Person
{
    class LogHelper
    {
        public static void LogInfo(string sText)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("Person", sText, 2);
            }
            catch
            {
            }
        }
        public static void LogError(string sText)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("Person", sText, 2);
            }
            catch
            {
            }
        }
    }
}
