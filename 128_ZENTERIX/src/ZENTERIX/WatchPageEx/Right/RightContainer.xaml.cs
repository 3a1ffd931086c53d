using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;

namespace Zenterix.WatchPageEx.Right
{
    /// <summary>
    /// The side column of the page: the room chat (NChatView of the chat plug-in
    /// Zenterix.ChatView.dll, loaded off the UI thread and placed on it).
    /// </summary>
    public partial class RightContainer : UserControl
    {
        private IModulePlugin _chatPlugin;

        public RightContainer()
        {
            InitializeComponent();
            LoadChatView();
        }

        private void LoadChatView()
        {
            Task.Run(() =>
            {
                try
                {
                    _chatPlugin = PluginService.Instance.LoadPlugin("Zenterix.ChatView.dll");
                    if (_chatPlugin == null)
                        return;
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            var args = new Dictionary<string, object> { { "NChatView", 1 } };
                            _chatPlugin.CreateElement(RightRootGrid.Children, args);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    });
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }
    }
}
