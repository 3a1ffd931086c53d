// Stand-in for CefSharp, the Chromium engine that DraviTec's CefWebViewManager (049) starts (no package
// serves it here). It has no engine: Initialize keeps the settings and answers false.
namespace CefSharp
{
    public class CefSettingsBase
    {
        public string CachePath { get; set; } = "";
        public string Locale { get; set; } = "";
        public string LogFile { get; set; } = "";
        public string UserAgent { get; set; } = "";
    }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static CefSettingsBase Settings { get; private set; }

        public static bool Initialize(CefSettingsBase settings)
        {
            Settings = settings;
            IsInitialized = false;
            return false;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }
    }
}
