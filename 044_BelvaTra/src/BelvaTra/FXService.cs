using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using BelvaTra.Log;

namespace BelvaTra
{
    /// <summary>
    /// Process-wide state of the client: who is logged in, where the program and its data live,
    /// the environment and the main windows.
    /// </summary>
    public class FXService
    {
        public static readonly FXService Instance = new FXService();

        public long lUid { get; set; }
        public long lAnonymousUid { get; set; }
        public bool bLogined { get; set; }
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; }
        public string sCookie { get; set; } = "";

        public bool bDevEnv { get; set; }
        public bool bPreReleaseEnv { get; set; }
        public bool bOSShutdown { get; set; }
        public bool bIsAutoStart { get; set; }
        public bool bUseSoftwareRenderMode { get; set; }
        public bool bAutoVerifyToken { get; private set; }

        public string AppName { get; private set; } = "ZenterixPCLive";
        public string ExeName { get; private set; } = "";
        public string ExePlatform { get; private set; } = "pc_exe";
        public string ExeCha { get; private set; } = "";
        public string ExeProduct { get; private set; } = "";
        public string ExeVersion { get; set; } = Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "0.0.0.0";
        public string ExeGuid { get; set; } = "";
        public string sUnityExePath { get; set; } = "";

        public string AppBasePath { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        public string AppCurrentDirectory => Directory.GetCurrentDirectory();
        public string AppDataPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppName);
        public string AppConfigPath => Path.Combine(AppDataPath, "Config");
        public string AppLogPath => Path.Combine(AppDataPath, "log");
        public string AppTempPath => Path.Combine(AppDataPath, "Temp");
        public string AppResCache => Path.Combine(AppDataPath, "ResCache");

        /// <summary>"&lt;platform&gt;&amp;&lt;version&gt;&amp;&lt;channel&gt;", the client id the servers expect.</summary>
        public string sZenteRixUA => string.Format("{0}&{1}&{2}", ExePlatform, ExeVersion, ExeCha);
        public string sHttpUserAgent => string.Format("{0}/{1} ({2})", AppName, ExeVersion, ExePlatform);

        public int iSkinType { get; set; }
        public event EventHandler<int> OnEventSkin;
        public Action ActAppExit { get; set; }
        public Action ActGuidUpdate { get; set; }
        public Action<int> ActShowLogin { get; set; }

        public Window MainWnd { get; set; }
        public Window TopMainWnd { get; set; }
        public IntPtr VideoTopWndHanle { get; set; }

        public void Init(string appName, string platform, string channel, string product, bool bDevEnv = false, bool bPreReleaseEnv = false, string exeName = "")
        {
            AppName = appName;
            ExePlatform = platform;
            ExeCha = channel;
            ExeProduct = product;
            this.bDevEnv = bDevEnv;
            this.bPreReleaseEnv = bPreReleaseEnv;
            ExeName = exeName;
            LogUtils.Log("FXService", string.Format("init app:{0} ver:{1} cha:{2} dev:{3}", appName, ExeVersion, channel, bDevEnv));
        }

        /// <summary>
        /// The identity sent with each request; built anew so callers may change their copy.
        /// bReq false leaves the login token out, for lookups that need no authentication.
        /// </summary>
        public ZENTERIX.UserId UserId(bool bReq = true)
        {
            return new ZENTERIX.UserId
            {
                lUid = lUid,
                sGuid = ExeGuid ?? "",
                sToken = bReq && bLogined ? sToken ?? "" : "",
                sZenteRixUA = sZenteRixUA,
                sCookie = sCookie ?? "",
                iTokenType = iTokenType
            };
        }

        public void SetGuid(string guid)
        {
            ExeGuid = guid;
            ActGuidUpdate?.Invoke();
        }

        public void SetAutoVerifyToken(bool bAuto)
        {
            bAutoVerifyToken = bAuto;
        }

        public Window GetMainWnd()
        {
            return MainWnd ?? Application.Current?.MainWindow;
        }

        /// <summary>The top window: TopMainWnd when set, else the main window.</summary>
        public Window GetTopWnd()
        {
            return TopMainWnd ?? GetMainWnd();
        }

        public void UpdateSkin()
        {
            OnEventSkin?.Invoke(this, iSkinType);
        }

        public void ShowLogin(int iFrom)
        {
            ActShowLogin?.Invoke(iFrom);
        }

        /// <summary>Called once when the program exits, so modules can save their state.</summary>
        public void AppExit()
        {
            try
            {
                ActAppExit?.Invoke();
            }
            catch (Exception ex)
            {
                LogUtils.Error("FXService", "AppExit error: " + ex);
            }
        }

        public static string GetInstallDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string GetProcessArchitecture()
        {
            return RuntimeInformation.ProcessArchitecture == Architecture.X86 ? "x86" : "x64";
        }
    }
}
