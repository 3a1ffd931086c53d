using System;
using System.Windows.Controls;
using PeldaVo.Base;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel;

namespace Zenterix.CloudGame
{
    /// <summary>
    /// The cloud-game room as a plug-in of the audio room (PeldaVo.Base.PluginServer): its UI is
    /// CloudGameLayout, which shows the view of the room's GameMode, and the room's pushes go to
    /// every registered component.
    /// </summary>
    public class CloudGamePlugin : IPlugin
    {
        public static CloudGamePlugin Instance => _lazyInstance.Value;

        private static readonly Lazy<CloudGamePlugin> _lazyInstance = new Lazy<CloudGamePlugin>(() => new CloudGamePlugin());

        private CloudGameLayout _layout;
        private bool _isRunning;

        private CloudGamePlugin()
        {
        }

        public override string GetModuleName()
        {
            return "Zenterix.CloudGame";
        }

        /// <summary>Created on the first call, on the UI thread, and kept.</summary>
        public override UserControl GetUIControl()
        {
            if (_layout == null)
                _layout = new CloudGameLayout();
            return _layout;
        }

        /// <summary>Each room entered: the layout kept from a room before shows the mode of this one.</summary>
        public override void Start()
        {
            _isRunning = true;
            _layout?.ShowRoomMode();
        }

        public override void Stop()
        {
            _isRunning = false;
        }

        public override void ServerPush(CYLANIA.CommChatRoomNotice jce)
        {
            CGModelInstance.Instance.ServerPush(jce);
        }

        public override void BusinessPush(ZENTERIX.ObroNiaClientCommNotice jce)
        {
            CGModelInstance.Instance.BusinessPush(jce);
        }
    }
}
