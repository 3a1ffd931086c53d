/*
 * Keeps one shared VideoNetService, created on the first Instance() call; FreeInstance drops it so
 * the next call builds a new one.
 */
namespace Zenterix.VideoManagerWindow
{
    internal class VideoNetServiceImpl
    {
        private static Model.VideoNetService _instance = null;

        public static Model.VideoNetService Instance()
        {
            if (_instance == null)
            {
                _instance = new Model.VideoNetService();
            }
            return _instance;
        }

        public static void FreeInstance()
        {
            if (_instance != null)
            {
                _instance = null;
            }
        }
    }
}
