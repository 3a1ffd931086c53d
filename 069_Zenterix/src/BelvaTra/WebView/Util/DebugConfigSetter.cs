/*
 * Passes named debug settings to a native web view through MBApi.wkeSetDebugConfig, with each
 * value encoded as a byte array. SetWebView must run first, because every public setter funnels
 * into UpdateDebugConfig, which needs a nonzero handle.
 */
using System;
using System.IO;
using System.Text;

using BelvaTra.WebView.Core;

namespace BelvaTra.WebView.Util
{
    // ReSharper disable once InconsistentNaming
    public class DebugConfigSetter
    {
        /// <summary>
        /// Native handle shared by all setters. While it is IntPtr.Zero, every update logs an error
        /// and sends nothing.
        /// </summary>
        private IntPtr _webView;
        public void SetWebView(IntPtr webView)
        {
            _webView = webView;
        }
        /// <summary>
        /// Show Developer Tools
        /// <param name="inspectorPath">path which can access Developer Tools</param>
        /// </summary>
        public void ShowDevTools(string inspectorPath)
        {
            // The file check runs before the handle check, so a missing path is reported even when
            // no web view is set.
            if (!File.Exists(inspectorPath))
            {
                BelvaTra.Log.Logging.Impl.Error("Invalid Inspector File Path! path=>" + inspectorPath);
                return;
            }
            UpdateDebugConfig("showDevTools", Encoding.UTF8.GetBytes(inspectorPath));
        }

        public void WakeMinInterval(int wakeInterval)
        {
            UpdateDebugIntConfig("wakeMinInterval", wakeInterval);
        }

        public void DrawMinInterval(int drawInterval)
        {
            UpdateDebugIntConfig("drawMinInterval", drawInterval);
        }

        public void AntiAlias(bool bActivate)
        {
            // true is sent as 1 and false as 0, each encoded as a four-byte int.
            UpdateDebugIntConfig("antiAlias", bActivate ? 1 : 0);
        }

        public void MinimumFontSize(int fontSize)
        {
            UpdateDebugIntConfig("minimumFontSize", fontSize);
        }

        public void MinimumLogicalFontSize(int fontSize)
        {
            UpdateDebugIntConfig("minimumLogicalFontSize", fontSize);
        }

        public void DefaultFontSize(int fontSize)
        {
            UpdateDebugIntConfig("defaultFontSize", fontSize);
        }

        public void DefaultFixedFontSize(int fontSize)
        {
            UpdateDebugIntConfig("defaultFixedFontSize", fontSize);
        }

        private void UpdateDebugConfig(string configName, byte[] configParams)
        {
            if (_webView == IntPtr.Zero)
            {
                BelvaTra.Log.Logging.Impl.Error("Invalid WebView Instance!");
                return;
            }
            MBApi.wkeSetDebugConfig(_webView, configName, configParams); 
        }

        private void UpdateDebugIntConfig(string configName, int configValue)
        {
            // BitConverter uses machine byte order; on a little-endian machine, 12 becomes 0C 00
            // 00 00.
            UpdateDebugConfig(configName, BitConverter.GetBytes(configValue));
        }
    }
}
