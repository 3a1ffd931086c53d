/*
 * Hosts the chat view of the anchor page and ties the control to the shared AnchorPageVM.
 * LoadChatViewLogic loads the chat plugin off the UI thread, then builds the plugin's element into
 * chatContainer on the UI thread. ClearChatView drops the plugin and empties the container. The
 * plugin field acts as a load-once flag: a second load call does nothing until a clear resets it.
 */
using System.Windows.Controls;
using Zenterix.AnchorPage.ViewModel;
using BelvaTra.UI;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Zenterix.AnchorPage
{
    /// <summary>
    /// AnchorEntry.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorEntry : UserControl
    {
        #region 变量

        IModulePlugin  m_chatPlugin = null;

        #endregion

        #region 方法
        public AnchorEntry( )
        {
            InitializeComponent();
            // The control registers itself on the singleton view model before setting DataContext,
            // which lets the view model reach this control.
            AnchorPageVM.Instance.anchorEntry = this;
            DataContext = AnchorPageVM.Instance;

        }



        /// <summary>
        /// 加载Chat切页面相关加载逻辑
        /// </summary>
        public void LoadChatViewLogic()
        {
            Task.Run(() =>
            {
                try {
                    if (m_chatPlugin == null) {
                        // Loading runs on a pool thread, so any work on chatContainer has to wait
                        // for the UI-thread callback below.
                        m_chatPlugin = PluginService.Instance.LoadPlugin("Zenterix.AnchorChatView.dll");
                        Helper.InvokeOnUIAsync(() => {
                            try {
                                m_chatPlugin.CreateElement(chatContainer.Children, new Dictionary<string, object>() { { "AChatView", 1 } });
                            } catch {
                            }
                        });
                    }
                } catch {
                }
            });
        }



        /// <summary>
        /// 清理chat页面
        /// </summary>
        public void ClearChatView()
        {
            LogHelper.LogInfo("ClearChatView");
            if (m_chatPlugin != null) {
                // Clearing the field first means the next LoadChatViewLogic call loads the plugin
                // and builds its element again.
                m_chatPlugin = null;
                Helper.InvokeOnUIAsync(() => {
                    try {
                        chatContainer.Children.Clear();
                    } catch {
                    }
                });
            }
        }
        #endregion

    }
}
