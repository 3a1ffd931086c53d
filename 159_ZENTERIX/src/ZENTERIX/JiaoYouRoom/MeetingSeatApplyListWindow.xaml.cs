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
			// Binds to the WatchVM singleton, so the tier chosen here stays selected for any other
			// view using it.
			this.DataContext = WatchVM.Instance();
            InitializeComponent();
        }
        private void TitleGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left button is not down, hence the pressed check and
                // the catch. Double clicks are excluded.
                if (e.ClickCount != 2 && e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception ex)
            {
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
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



		private void ApplyHighGuradListClick(object sender, RoutedEventArgs e)
		{
		    // The tier tabs only set iCurrentSelectBtn on the shared view model; the window keeps
		    // no selection of its own.
		    WatchVM.Instance().iCurrentSelectBtn = MFApplySeatType.MFApplySeat_HIGHGUARD;
		}
		private void ApplyGuradListClick(object sender, RoutedEventArgs e)
		{
			 
		    WatchVM.Instance().iCurrentSelectBtn = MFApplySeatType.MFApplySeat_GUARD;
		}
		private void ApplyBossListClick(object sender, RoutedEventArgs e)
		{
			 
		    WatchVM.Instance().iCurrentSelectBtn = MFApplySeatType.MFApplySeat_BOSS;
		}
		private void ApplyNormalListOnClick(object sender, RoutedEventArgs e)
		{
			 
		    WatchVM.Instance().iCurrentSelectBtn = MFApplySeatType.MFApplySeat_NORNAL;
		}

		private void CancelToApplyMaixuClick(object sender,RoutedEventArgs e)
		{
			 // Does nothing when the command has not been set.
			 WatchVM.Instance().CancelApplyMeetingSeatCmd?.Execute(null);
			//取消申请麦序
		}


	}
}
