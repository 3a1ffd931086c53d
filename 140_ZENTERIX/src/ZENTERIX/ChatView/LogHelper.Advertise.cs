namespace Zenterix.ChatView
{
    /// <summary>
    /// The ads on top of the chat log under the ad category, each line led by the ad's name.
    /// </summary>
    public static partial class LogHelper
    {
        public static void AdvLogInfo(string sAdvName, string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("Advertise", "[ChatView " + sAdvName + "] " + s, 2);
            }
            catch
            {
            }
        }

        public static void AdvLogError(string sAdvName, string s, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "[ChatView " + sAdvName + "] " + s, iStack);
            }
            catch
            {
            }
        }
    }
}
