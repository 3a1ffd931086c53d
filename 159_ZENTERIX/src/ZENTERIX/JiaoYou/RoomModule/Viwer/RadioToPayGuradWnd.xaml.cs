/*
 * Shows the window with one of its two toggle buttons checked. The close button goes through
 * HideWnd, which hides the window and then asks WatchVM to refresh the guard state with a null
 * argument. The title bar drags the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus.CMD.CmdLive;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
	/// <summary>
	/// RadioToPayGuradWnd.xaml 的交互逻辑
	/// </summary>
	public partial class RadioToPayGuradWnd : Window
    {


        public void ShowWnd(bool bIsHighGurad = false)
        {
            // Both buttons are set explicitly, so an earlier state does not carry over.
            // ShowWnd(true) checks HighGuradBtn and unchecks GuradBtn, and the default call does
            // the reverse.
            if (bIsHighGurad)
            {
                HighGuradBtn.IsChecked = true;
                GuradBtn.IsChecked = false;
            }
            else
            {
                HighGuradBtn.IsChecked = false;
                GuradBtn.IsChecked = true;
            }
            Show();
        }

        public void HideWnd()
        {
            Hide();
            WatchVM.Instance().getGuardStateInRadioRoom(null);
        }





     


        private void TitleGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Double clicks are excluded, so they do not start a drag, and exceptions from
                // DragMove are ignored.
                if (e.ClickCount != 2 && e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideWnd();
        }


    }
}
