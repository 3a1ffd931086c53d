using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.MsgBus;
using BelvaTra.Plugin.Interface;
using VelreNex.Applet;
using Zenterix.AppletLiveProxy.MiniProgram.Ui;

namespace Zenterix.AppletProxy
{
    /// <summary>
    /// Loaded at start-up: opens the applet pipe, which starts SynoTec.exe, and joins the bus. The chat
    /// and watch pages ask it for the layer that shows the mini programs over their area.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        // Layout types as the layer manager numbers them; the video layer follows the watch mode.
        private const int kLayoutTypeChat = 1;
        private const int kLayoutTypeVideo = 2;

        public PluginImpl()
        {
            AppletService.Instance.Start();
            new AppletBusImpl(AppletService.Instance).RegiserMsg();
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

    /// <summary>
    /// The plug-in's module on the bus: what the main client posts for the applet client goes to it unchanged, in an
    /// AppletMsg numbered as it reads it (AppletService.AppletMsgNames).
    /// </summary>
    public class AppletBusImpl : IMsgBus
    {
        private readonly AppletService _service;

        public AppletBusImpl(AppletService service)
        {
            _service = service;
        }

        public override List<string> AllRegisters()
        {
            return AppletService.AppletMsgNames();
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            _service.ToSendClient(uri, data);
        }
    }
}
