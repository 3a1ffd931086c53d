/*
 * A window whose DataContext is the shared WatchVM instance. One handler closes the window. The
 * other calls OneKeyToAgreeBossApply on that same instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.JiaoYou;
using System.Windows.Media.Effects;
using Zenterix.JiaoYouRoom;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.Jiaoyou.MediaModule.Interface;
using System.Windows.Threading;


namespace Zenterix.JiaoYouRoom
{
    public partial class MeetingSeatApplyListWindow : Window
    {

        


        public MeetingSeatApplyListWindow()
        {
			// Setting DataContext before InitializeComponent lets XAML bindings find WatchVM as
			// soon as they are created.
			this.DataContext = WatchVM.Instance();
            InitializeComponent();
        }


        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from Close is swallowed, so a failed close leaves the window open
                // without reporting an error.
                this.Close();
            }
            catch
            {
            }
        }

		private void OneKeyToAgreeApplyClick(object sender,RoutedEventArgs e)
		{
			WatchVM.Instance().OneKeyToAgreeBossApply();
		}







	}
}
