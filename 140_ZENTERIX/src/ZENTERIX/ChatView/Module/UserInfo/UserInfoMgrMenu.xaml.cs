using System;
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;
using Zenterix.ChatView.Module.ToolBar;

namespace Zenterix.ChatView.Module.UserInfo
{
    /// <summary>
    /// The user card's management menu: mutes the user the card shows, for the time picked.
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
    }
}
