using System;
using System.Windows;

namespace Zenterix.WatchFrame.InteractiveView.RoomManager
{
    /// <summary>
    /// Confirms putting a user on the room's mute list or banning the user's IP (the action the
    /// menu passes), for good, with the reason typed.
    /// </summary>
    public partial class AddToBlackListWnd : Window
    {
        private const int kForeverSeconds = 10 * 365 * 24 * 60 * 60;

        private long lUid = 0;
        private string sSpeak = "";
        private ZENTERIX.EMutedAction eAction = ZENTERIX.EMutedAction.EMA_AddBlackList;

        public AddToBlackListWnd()
        {
            InitializeComponent();
        }

        public void Initialize(long uid, string nick, string speak, ZENTERIX.EMutedAction action)
        {
            lUid = uid;
            sSpeak = speak;
            eAction = action;
            UserName.Text = nick;
            SpeakText.Text = speak;
        }

        private void OKbtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RoomMgrViewModel.Instance().ReqMuteRoomUserAsync(lUid, sSpeak, kForeverSeconds, eAction, 1, ReasonBox.Text);
                this.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
