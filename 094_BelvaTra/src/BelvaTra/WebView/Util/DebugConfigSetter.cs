/*
 * Sends named debug settings to one web view through wkeSetDebugConfig. Integer settings are sent
 * as the four bytes from BitConverter.GetBytes in machine byte order, and the dev tools setting as
 * the UTF-8 bytes of the inspector file path. SetWebView must be called first; until then each
 * setting is logged as an error and dropped.
 */
using BelvaTra.WebView;
using System;
using System.Text;
using System.IO;
using BelvaTra.WebView.Core;

namespace BelvaTra.WebView.Util
{
    public class DebugConfigSetter
    {
        private IntPtr _webView = IntPtr.Zero;

        public void SetWebView(IntPtr webView)
        {
            this._webView = webView;
        }

        public void ShowDevTools(string inspectorPath)
        {
            // The inspector file must exist on disk; if it does not, only an error is logged.
            if (!File.Exists(inspectorPath))
            {
                Logging.Error("Invalid Inspector File Path! path=>" + inspectorPath);
                return;
            }
            UpdateDebugConfig("showDevTools", Encoding.UTF8.GetBytes(inspectorPath));
            return;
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
            // A boolean becomes 1 or 0 and goes through the integer path.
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

        /// <summary>
        /// Shared by all setters. The web view check happens here, after each caller has already
        /// encoded its value.
        /// </summary>
        private void UpdateDebugConfig(string configName, byte[] configParams)
        {
            if (_webView == IntPtr.Zero)
            {
                Logging.Error("Invalid WebView Instance!");
                return;
            }
            MBApi.wkeSetDebugConfig(_webView, configName, configParams);
        }

        private void UpdateDebugIntConfig(string configName, int configValue)
        {
            // For example, 12 becomes the bytes 0C 00 00 00 on a little-endian machine.
            UpdateDebugConfig(configName, BitConverter.GetBytes(configValue));
        }
    }
}
