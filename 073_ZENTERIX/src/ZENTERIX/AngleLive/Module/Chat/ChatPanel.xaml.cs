/*
 * Hosts the chat view: the constructor binds it to the shared ChatVM.Instance and subscribes to
 * SpeakVM.Instance.ActShowBindMobileTips, and each raise of that action shows a BindMobileTips
 * control inside bindMobileLayout.
 */
using System;
using System.Windows.Controls;
using Zenterix.AngleLive.Module.Chat.ViewModel;
using Zenterix.AngleLive.Module.Speak;
using BelvaTra.UI;

namespace Zenterix.AngleLive.Module.Chat
{
    /// <summary>
    /// ChatPanel.xaml 的交互逻辑
    /// </summary>
    public partial class ChatPanel : UserControl
    {
        private BindMobileTips bindMobileTips = null;
        private ChatVM vm = null;
        public ChatPanel()
        {
            this.InitializeComponent();
            vm = ChatVM.Instance;
            this.DataContext = vm;
            SpeakVM.Instance.ActShowBindMobileTips += this.DoShowBindMobileTips;

        }

        /// <summary>
        /// The first call creates the BindMobileTips control and adds it to bindMobileLayout. Later
        /// calls reuse that same instance and only set it Visible again, so this method adds at
        /// most one. The work is passed to Helper.InvokeOnUIAsync, and errors are logged.
        /// </summary>
        private void DoShowBindMobileTips()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (bindMobileTips == null)
                    {
                        bindMobileTips = new BindMobileTips();
                        bindMobileLayout.Children.Add(bindMobileTips);
                    }
                    else
                    {
                        bindMobileTips.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }
    }
}
