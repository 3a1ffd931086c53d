/*
 * WPF window for the user list, backed by the shared JiaoyouVM.Instance. The constructor makes
 * that view model the DataContext and registers the window as DeerWnd. ShowWnd attaches the window
 * to the main window, shows it, sets bDeerWndShowing and asks the view model to fetch the list.
 * The close button hides the window and clears the flag, so the same instance can be shown again.
 * Clicking a name posts a ChatToUser message on the view model's bus. Every handler catches its
 * own exceptions, and only the name click logs them.
 */
using RalsaVel;
using Zenterix.JiaoyouPage.Model;
using VelreNex.WelriVo;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoyouPage.ViewModel;
using Wup.Jce;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// Interaction logic for DeerOnlineListWnd.xaml
    /// </summary>
    public partial class DeerOnlineListWnd : Window
    {
        public DeerOnlineListWnd()
        {
            // The DataContext is set before InitializeComponent, so bindings declared in XAML have
            // the view model from the start.
            DataContext = JiaoyouVM.Instance;
            JiaoyouVM.Instance.DeerWnd = this;
            InitializeComponent();
        }

        public void ShowWnd()
        {
            try
            {
                Owner = Application.Current.MainWindow;
                Show();
                // The flag is set after Show and before the fetch, and CloseButton_OnClick clears
                // it again.
                JiaoyouVM.Instance.bDeerWndShowing = true;
                JiaoyouVM.Instance.FetchDeerList();
            }
            catch { }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window is hidden rather than closed, because a closed WPF window cannot be
                // shown again and ShowWnd reuses this instance.
                Hide();
                JiaoyouVM.Instance.bDeerWndShowing = false;
            }
            catch { }
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove requires the left button to be down, so the drag only starts while it
                // is pressed.
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception ex)
            {
            }
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TextBlock tb = sender as TextBlock;
                if (tb == null)
                {
                    return;
                }
                // The clicked TextBlock's Tag is expected to hold its row's DeerUserItem. If the
                // sender isn't a TextBlock, or the Tag isn't a DeerUserItem, the handler returns
                // without doing anything.
                DeerUserItem item = tb.Tag as DeerUserItem;
                if (item == null)
                {
                    return;
                }
                // Builds the chat request from the item's uid, nickname and avatar, with
                // bReOpenImWin set to false.
                ChatToUser chat = new ChatToUser() { lUid = item.lUid, sNick = item.sNickName, sAvatar = item.sAvatarUri, bReOpenImWin = false };
                JiaoyouVM.Instance.m_bus.PostMsg(chat);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

    }
}
