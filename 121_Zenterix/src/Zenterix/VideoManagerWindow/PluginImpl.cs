/*
 * The plugin entry point for the video manager module. It sets up the message bus when
 * constructed, reports a fixed module name, creates no UI element and passes bus configuration on
 * to VideoManagerWndImpl.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin.Interface;
using BelvaTra.Log;
using System.Collections.Generic;

namespace Zenterix.VideoManagerWindow
{
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Building the plugin is what triggers message bus setup on the VideoManagerWndImpl
        /// singleton.
        /// </summary>
        public PluginImpl()
        {
            VideoManagerWndImpl.Instance.InitMsgBus();
        }

        public override string GetModuleName()
        {
            return "Zenterix.VideoManagerWindow";
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            return null;
        }

        /// <summary>
        /// Errors raised while applying the configuration are swallowed, so the plugin host never
        /// sees them.
        /// </summary>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                VideoManagerWndImpl.Instance.SetBusData(cfg);
            }
            catch
            {

            }
        }
    }
}
