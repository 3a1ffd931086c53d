/*
 * Panel bound to WatchVM whose button opens the live announcement window as a modal dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Zenterix.JiaoYouRoom.ViewModel;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// StartLiveInfoLayout.xaml 的交互逻辑
    /// </summary>
    public partial class StartLiveInfoLayout : UserControl
    {
        public StartLiveInfoLayout()
        {
            // Setting DataContext before InitializeComponent lets bindings resolve against WatchVM
            // from the start.
            DataContext = WatchVM.Instance();
            InitializeComponent();
        }



        private void LiveAnnouncementClick(object sender, RoutedEventArgs e)
        {
            PresenterLiveAnnouncement livaAnnou = new PresenterLiveAnnouncement();
            // Each click builds a new window, which triggers a fresh fetch, and ShowDialog blocks
            // until it closes.
            livaAnnou.ShowDialog();
        }
    }
}
