/*
 * Hosts the chat plugin in its own window. The window binds to the shared AnchorPageVM, and once
 * it has loaded it loads the plugin DLL on a worker thread. It then returns to the UI thread so
 * the plugin can build its view inside independentChatContainer. The plugin field is the only
 * state, and it is set once per window.
 */
#pragma warning disable IDE1006

using FXPipeWrapper;
using FXPipeWrapper.IO;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using Zenterix.AnchorPage.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;
using Wup;
using LocalAnchorTaf;
using System.Collections.Concurrent;

namespace Zenterix.AnchorPage
{
    /// <summary>
    /// IndependentChatWnd.xaml 的交互逻辑
    /// </summary>
    public partial class IndependentChatWnd : Window
    {
        /// <summary>
        /// Null until the first Loaded; the check below keeps a repeated Loaded from loading the
        /// plugin a second time.
        /// </summary>
        private IModulePlugin m_chatPlugin = null;

        public IndependentChatWnd()
        {
            this.DataContext = AnchorPageVM.Instance;
            InitializeComponent();

            try
            {
                this.Loaded += IndependentChatWnd_Loaded;
            }
            catch
            {

            }
        }

        private void IndependentChatWnd_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _ = Task.Run(() =>
                {
                    try
                    {
                        if(null == m_chatPlugin)
                        {
                            m_chatPlugin = PluginService.Instance.LoadPlugin("Zenterix.AnchorChatView.dll");
                            // CreateElement adds to a WPF child collection, which only the UI
                            // thread may touch, so this step is marshalled back from the worker.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    var cfg = new Dictionary<string, object>();
                                    cfg.Add("AChatView", 1);
                                    m_chatPlugin.CreateElement(independentChatContainer.Children, cfg);
                                }
                                catch
                                {

                                }
                            });
                        }
                    }
                    catch
                    {

                    }
                });
            }
            catch
            {

            }
        }
    }
}
