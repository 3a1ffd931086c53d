/*
 * Hosts the watch page entry view, which binds to the WatchVM singleton and registers itself
 * there. On its first Loaded event it signals LivingVM's WaitUiEvent, then loads the chat plugin
 * on a worker thread and adds the plugin's element to chatContainer on the UI thread.
 */
using Zenterix.WatchPage.Module.LRoom;
using Zenterix.WatchPage.ViewModel;
using BelvaTra.UI;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchPage
{
    /// <summary>
    /// Interaction logic for EntryLayout.xaml
    /// </summary>
    public partial class EntryLayout : UserControl
    {
        public EntryLayout()
        {
            InitializeComponent();

            this.DataContext = WatchVM.Instance;
            WatchVM.Instance.WatchEntry = this;

            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing makes this run only once, even if the control is unloaded and loaded
            // again.
            this.Loaded -= OnLoaded;

            LivingVM.Instance.WaitUiEvent.Set();

            LoadChatViewLogic();
        }

        IModulePlugin m_chatPlugin;
        FrameworkElement m_chatView;

        private void LoadChatViewLogic()
        {
            Task.Run(async () =>
            {
                try
                {
                    // A failed element creation leaves m_chatPlugin set, so a later call would not
                    // retry.
                    if (m_chatPlugin == null)
                    {
                        // The plugin DLL is loaded off the UI thread; the 500 ms pause then runs
                        // before the element is created.
                        m_chatPlugin = PluginService.Instance.LoadPlugin("Zenterix.ChatView.dll");

                        await Task.Delay(500);
                        // The element is created on the UI thread because it goes into
                        // chatContainer.Children.
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                var pParams = new Dictionary<string, object>();
                                pParams.Add("NChatView", 1);
                                m_chatView = m_chatPlugin.CreateElement(chatContainer.Children, pParams);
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
    }
}
