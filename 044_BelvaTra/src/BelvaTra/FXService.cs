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

        /// <summary>The one identity object: UserId() hands it out, callers read and write it in place.</summary>
        private readonly ZENTERIX.UserId _userId = new ZENTERIX.UserId();

        public long lUid { get => _userId.lUid; set => _userId.lUid = value; }
        public long lAnonymousUid { get; set; }
        public bool bLogined { get; set; }
        public string sToken { get => _userId.sToken; set => _userId.sToken = value ?? ""; }
        public int iTokenType { get => _userId.iTokenType; set => _userId.iTokenType = value; }
        public string sCookie { get => _userId.sCookie; set => _userId.sCookie = value ?? ""; }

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

        /// <summary>
        /// The program's own folder (where the build puts Packages\ and the helper programs) and the app's
        /// data folders end with a separator: callers append names to them (AppConfigPath + "app_config.json").
        /// </summary>
        public string AppBasePath => AppDomain.CurrentDomain.BaseDirectory;
        public string AppCurrentDirectory => Directory.GetCurrentDirectory();
        public string AppDataPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppName);
        public string AppConfigPath => AppDataPath + Path.DirectorySeparatorChar + "Config" + Path.DirectorySeparatorChar;
        public string AppLogPath => AppDataPath + Path.DirectorySeparatorChar + "Log" + Path.DirectorySeparatorChar;
        public string AppTempPath => AppDataPath + Path.DirectorySeparatorChar + "Temp" + Path.DirectorySeparatorChar;
        public string AppResCache => AppDataPath + Path.DirectorySeparatorChar + "ResCache" + Path.DirectorySeparatorChar;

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

        /// <summary>
        /// bDevEnv is the sixth argument, the callers' test-config flag. The fifth, which every
        /// caller passes as true, is kept for them; nothing here reads it.
        /// </summary>
        public void Init(string appName, string platform, string channel, string product, bool bReserved = true, bool bDevEnv = false, string exeName = "")
        {
            AppName = appName;
            ExePlatform = platform;
            ExeCha = channel;
            ExeProduct = product;
            this.bDevEnv = bDevEnv;
            ExeName = exeName;
            _userId.sZenteRixUA = sZenteRixUA;
            LogUtils.Log("FXService", string.Format("init app:{0} ver:{1} cha:{2} dev:{3}", appName, ExeVersion, channel, bDevEnv));
        }

        /// <summary>
        /// The shared identity itself, so callers see and make changes through it. bFresh asks the
        /// login for a new token first; logged out, the token is cleared.
        /// </summary>
        public ZENTERIX.UserId UserId(bool bFresh = false)
        {
            if (!bLogined)
            {
                _userId.sToken = "";
                _userId.iTokenType = 0;
            }
            else if (bFresh)
            {
                var otp = Login.LoginService.Instance.GetOTP();
                if (!string.IsNullOrEmpty(otp.Value))
                {
                    _userId.iTokenType = otp.Key;
                    _userId.sToken = otp.Value;
                }
            }
            if (string.IsNullOrEmpty(_userId.sGuid))
                _userId.sGuid = ExeGuid ?? "";
            if (string.IsNullOrEmpty(_userId.sZenteRixUA))
                _userId.sZenteRixUA = sZenteRixUA;
            return _userId;
        }

        public void SetGuid(string guid)
        {
            ExeGuid = guid;
            _userId.sGuid = guid ?? "";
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

        /// <summary>Without a handler the login opens over the top window, as 125's IMUtilImpl.OpenLogin does.</summary>
        public void ShowLogin(int iFrom)
        {
            if (ActShowLogin != null)
                ActShowLogin(iFrom);
            else
                Login.LoginService.Instance.Login(GetTopWnd());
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
