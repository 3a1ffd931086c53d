/*
 * A WPF user control that, when loaded, loads a plugin from a DLL and asks it to build its element
 * inside the parContainer panel, passing the ViewLayer value under the "CreateChatLayout" key. The
 * plugin is loaded at most once per instance, and exceptions from construction or loading are
 * logged rather than thrown.
 */
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.UI
{
    /// <summary>
    /// MiniProgramView.xaml 的交互逻辑
    /// </summary>
    public partial class MiniProgramView : UserControl
    {
        /// <summary>
        /// Registered without metadata, so ViewLayer defaults to 0 unless set.
        /// </summary>
        public static readonly DependencyProperty ViewLayerProperty = DependencyProperty.Register("ViewLayer", typeof(int), typeof(MiniProgramView));

        private IModulePlugin m_appletPlugin;
        public int ViewLayer
        {
            get { return (int)GetValue(ViewLayerProperty); }
            set { SetValue(ViewLayerProperty, value); }
        }

        public MiniProgramView()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception exception)
            {
                LogHelper.LogError("[QRS] MiniProgramView Contruct Fail->" + exception.Message, 2);
            }
        }

        ~MiniProgramView()
        {
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire again when the control re-enters the visual tree; this check
                // stops a second element being created, though a null load is retried next time.
                if (m_appletPlugin == null)
                {
                    m_appletPlugin = PluginService.Instance.LoadPlugin($@"Zenterix.AppletProxy.dll");

                    if (m_appletPlugin != null)
                    {
                        var param = new Dictionary<string, object>();
                        // ViewLayer is read only here, so later changes never reach the plugin.
                        param.Add("CreateChatLayout", ViewLayer);

                        m_appletPlugin?.CreateElement(parContainer.Children, param);
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure leaves parContainer without the plugin's element.
                LogHelper.LogError("[QRS] MiniProgramView Contruct Fail->" + exception.Message, 2);
            }
        }
    }
}
