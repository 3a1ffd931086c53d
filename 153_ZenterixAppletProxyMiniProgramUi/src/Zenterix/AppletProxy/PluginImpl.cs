using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin.Interface;
using VelreNex.Applet;
using Zenterix.AppletLiveProxy.MiniProgram.Ui;

namespace Zenterix.AppletProxy
{
    /// <summary>
    /// Loaded at start-up: opens the applet pipe. The chat and watch pages ask it for the layer
    /// that shows the mini programs over their area.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        // Layout types as the layer manager numbers them; the video layer follows the watch mode.
        private const int kLayoutTypeChat = 1;
        private const int kLayoutTypeVideo = 2;

        public PluginImpl()
        {
            AppletService.Instance.Start();
        }

        public override string GetModuleName()
        {
            return "Zenterix.AppletProxy";
        }

        /// <summary>
        /// "CreateChatLayout" or "CreateVideoLayout", with the layer level as value, puts that
        /// layer into parent and returns it; a layer shown by an earlier view moves to the new one.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            try
            {
                if (cfg == null)
                {
                    return null;
                }
                int iLayoutType;
                object layer;
                if (cfg.TryGetValue("CreateChatLayout", out layer))
                {
                    iLayoutType = kLayoutTypeChat;
                }
                else if (cfg.TryGetValue("CreateVideoLayout", out layer))
                {
                    iLayoutType = kLayoutTypeVideo;
                }
                else
                {
                    return null;
                }

                var layout = LayerLayoutManger.Instance.CreateLayerLayout(iLayoutType, Convert.ToInt32(layer));
                if (layout == null)
                {
                    return null;
                }
                (layout.Parent as Panel)?.Children.Remove(layout);
                parent?.Add(layout);
                return layout;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("CreateElement exception: " + ex.Message);
            }
            return null;
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
        }
    }
}
