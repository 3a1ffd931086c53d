using System;
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;
using Zenterix.ChatView.Module.ToolBar;
using Zenterix.ChatView.Module.ToolBar.RoomMgr;

namespace Zenterix.ChatView.Module.UserInfo
{
    /// <summary>
    /// The user card's management menu: mutes the user the card shows, for the time picked, or
    /// black-lists the user (with a reason, in AddToBlackListWnd).
    /// </summary>
    public partial class UserInfoMgrMenu : UserControl
    {
        private UserInfoMenuInfo menuInfo = new UserInfoMenuInfo();

        public UserInfoMgrMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called before the popup opens; the click handlers read the user from it.
        /// </summary>
        public void InitData(UserInfoMenuInfo info)
        {
            menuInfo = info ?? new UserInfoMenuInfo();
        }

        private void ForbidSpeak(int iTime)
        {
            try
            {
                ToolBarVM.Instance.ReqMuteRoomUserAsync(menuInfo.lUid, menuInfo.sSpeak, iTime, EMutedAction.EMA_MuteSpeak, 0, "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MenuItemForbidSpeak30Min_Click(object sender, RoutedEventArgs e)
        {
            ForbidSpeak(30 * 60);
        }

        private void MenuItemForbidSpeakOneDay_Click(object sender, RoutedEventArgs e)
        {
            ForbidSpeak(24 * 60 * 60);
        }

        private void MenuItemForbidSpeakThreeDay_Click(object sender, RoutedEventArgs e)
        {
            ForbidSpeak(3 * 24 * 60 * 60);
        }

        private void MenuItemForbidSpeakSevenDay_Click(object sender, RoutedEventArgs e)
        {
            ForbidSpeak(7 * 24 * 60 * 60);
        }

        private void MenuItemAddToBlackList_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dlg = new AddToBlackListWnd { Owner = Application.Current.MainWindow };
                dlg.Initialize(menuInfo.lUid, menuInfo.sNick, menuInfo.sSpeak, EMutedAction.AddIntoBlackList);
                dlg.Topmost = true;
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
