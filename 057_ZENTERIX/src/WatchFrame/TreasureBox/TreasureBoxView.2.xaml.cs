/*
 * Code-behind for the treasure box view. It binds to the shared TreasureBoxViewModel instance,
 * opens a popup from the box button once the user is logged in, and closes the popup from another
 * button. On unload it calls the view model's Cleanup. Every handler swallows any exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdReport;
using Zenterix.WatchFrame.TreasureBox.ViewModel;

namespace Zenterix.WatchFrame.TreasureBox
{
    public partial class TreasureBoxView 
    {
        public TreasureBoxView()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            DataContext = TreasureBoxViewModel.Instance();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                TreasureBoxViewModel.Instance().Cleanup();
            }
            catch (Exception) { }
        }

        private void TreasureboxButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The click event is posted before the login check. It is therefore sent on every
                // click, including clicks that end in a login request instead of opening the
                // popup.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = "Audience/LiveRoom/TreasureChest" });
                if (!TreasureBoxViewModel.Instance().IsLogin)
                {                
                    var l = new ReqLoginWnd();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(l);
                    return;
                }
                treasurePopup.IsOpen = true;
            }
            catch (Exception) { }
        }

        private void LibImageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                treasurePopup.IsOpen = false;
            }
            catch (Exception) { }
        }
    }
    
}
