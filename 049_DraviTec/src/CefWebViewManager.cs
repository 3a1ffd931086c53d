using System;
using System.IO;
using CefSharp;

namespace DraviTec
{
    /// <summary>
    /// Starts the browser engine of the client's web pages once, with its cache and log beside
    /// the user's data.
    /// </summary>
    public class CefWebViewManager
    {
        public static CefWebViewManager Instance => _lazy.Value;
        private static Lazy<CefWebViewManager> _lazy = new Lazy<CefWebViewManager>(() => { return new CefWebViewManager(); });

        public bool IsInitialized { get; private set; }

        public void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }
            try
            {
                string sRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZenterixCloudGame");
                IsInitialized = Cef.Initialize(new CefSettingsBase
                {
                    CachePath = Path.Combine(sRoot, "cef_cache"),
                    LogFile = Path.Combine(sRoot, "cef.log"),
                    Locale = "zh-CN",
                });
                BelvaTra.Log.Logging.Impl.Info($"cef initialized:{IsInitialized}");
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception("cef initialize failed==>" + e.Message);
            }
        }
    }
}
