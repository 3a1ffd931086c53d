using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin.Interface;
using VelreNex.Applet;
using Zenterix.AppletLiveProxy.MiniProgram.Ui;

namespace Zenterix.AppletLiveProxy
{
    /// <summary>
    /// Opens the applet pipe when loaded and hands out the browser that web pages embed.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        public PluginImpl()
        {
            AppletService.Instance.Start();
        }

        public override string GetModuleName()
        {
            return "Zenterix.AppletLiveProxy";
        }

        /// <summary>
        /// This module has no view of its own; its browsers go out through the bus.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            return null;
        }

        /// <summary>
        /// "CreateWebView" is answered with a new browser hosted by SynoTec.exe.
        /// </summary>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
            {
                return;
            }
            if (cfg.ContainsKey("CreateWebView"))
            {
                cfg["CreateWebView"] = new WinCefElementImpl(new WebRpcSubWindow());
            }
        }
    }
}
