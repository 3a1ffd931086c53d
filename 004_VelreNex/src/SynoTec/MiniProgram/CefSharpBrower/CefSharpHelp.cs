using System;
using System.IO;
using BelvaTra;
using CefSharp;
using SynoTec.MiniProgram.Report;
using SynoTec.MsgBus;

namespace SynoTec.MiniProgram.CefSharpBrower
{
    /// <summary>
    /// Starts the CefSharp engine once the main client names the downloaded component's folder
    /// (CenterInfo.OnCefPathReady) and tells AppletClient whether it came up.
    /// </summary>
    public class CefSharpHelp
    {
        public const int VK_LSHIFT = 0xA0;
        public const int VK_RSHIFT = 0xA1;
        public const int VK_LCONTROL = 0xA2;
        public const int VK_RCONTROL = 0xA3;
        public const int VK_LMENU = 0xA4;
        public const int VK_RMENU = 0xA5;

        private static readonly Lazy<CefSharpHelp> lazyInstance = new Lazy<CefSharpHelp>(() => new CefSharpHelp());
        public static CefSharpHelp Instance => lazyInstance.Value;

        private static readonly string CachePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPCLive", "CefSharpCache");

        public event Action<bool> OnCefInitializeReady;

        private CefSharpHelp()
        {
            CenterInfo.Instance.OnCefPathReady += OnCefPathReady;
        }

        private void OnCefPathReady(string path)
        {
            // An empty path means the main client turned the browser off.
            if (string.IsNullOrEmpty(path) || Cef.IsInitialized)
            {
                return;
            }
            bool bInit = false;
            try
            {
                bInit = Cef.Initialize(new CefSettingsBase
                {
                    CachePath = CachePath,
                    LogFile = Path.Combine(path, "cef.log"),
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"Cef Initialize exception=>{ex}");
            }
            LogHelper.LogInfo($"Cef Initialize path=>{path} result=>{bInit}");
            OnCefInitializeReady?.Invoke(bInit);
        }

        public bool IsInitialize()
        {
            return Cef.IsInitialized;
        }

        public bool IsTestEnv()
        {
            return QualityReportHelper.Instance.bDevEnv;
        }

        public void RemoveCache()
        {
            try
            {
                if (Directory.Exists(CachePath))
                {
                    Directory.Delete(CachePath, true);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"RemoveCache exception=>{ex}");
            }
        }
    }
}
