using System;
using System.Windows;
using ZENTERIX;

namespace Zenterix.WatchFrame.InteractiveView.UserInfo
{
    /// <summary>
    /// The user card MgrImpl shows: the user's nick and where the card was asked from.
    /// </summary>
    public partial class UserInfoTips : Window
    {
        private const int kCardWidth = 270;
        private const int kCardHeight = 120;

        private GetUserCardRsp _rsp;
        private string _sUserSpeak = "";

        public UserInfoTips()
        {
            InitializeComponent();
        }

        public void InitUserInfo(GetUserCardRsp rsp, string sUserSpeak)
        {
            _rsp = rsp;
            _sUserSpeak = sUserSpeak;
        }

        public void InitCardUI()
        {
            NickText.Text = _rsp?.tUsrBase?.sNickName ?? "";
            SpeakText.Text = _sUserSpeak ?? "";
        }

        public int GetCardShowWidth()
        {
            return kCardWidth;
        }

        public int GetCardShowHeight()
        {
            return kCardHeight;
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
