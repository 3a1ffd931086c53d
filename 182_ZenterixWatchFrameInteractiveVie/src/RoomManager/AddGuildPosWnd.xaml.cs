using System;
using System.Windows;
using ZENTERIX;

namespace Zenterix.WatchFrame.InteractiveView.RoomManager
{
    /// <summary>
    /// Gives a guild member a position below the viewer's own: a chairman may name a vice chairman
    /// or an admin, a vice chairman only an admin.
    /// </summary>
    public partial class AddGuildPosWnd : Window
    {
        private long lTarUid = 0;
        private long lGuildId = 0;

        public AddGuildPosWnd()
        {
            InitializeComponent();
        }

        public void Init(long targetUid, long guildId, string targetNick, EGuildPos pos)
        {
            lTarUid = targetUid;
            lGuildId = guildId;
            UserName.Text = targetNick;
            ViceChairmanRadio.Visibility = pos == EGuildPos.EGuildPos_CDR ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OKbtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EGuildPos newPos = ViceChairmanRadio.IsChecked == true ? EGuildPos.EGuildPos_VC : EGuildPos.EGuildPos_Admin;
                RoomMgrViewModel.Instance().ReqEditGuildPos(lGuildId, lTarUid, 1, (int)newPos);
                this.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
