namespace Zenterix.ChatView
{
    /// <summary>
    /// The game hall under the chat logs under its own category.
    /// </summary>
    public static partial class LogHelper
    {
        public static void GameHallInfo(string s)
        {
            try
            {
                BelvaTra.Log.LogUtils.Log("GameHall", "[ChatView] " + s, 2);
            }
            catch
            {
            }
        }

        public static void GameHallLogError(string s, int iStack = 2)
        {
            try
            {
                BelvaTra.Log.LogUtils.Error("GameHall", "[ChatView] " + s, iStack);
            }
            catch
            {
            }
        }
    }
}
