using System.Windows;
using Zenterix.Teammate.ViewModel;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Shows the joined room's link (as ShareRoomWindow gives it) for the user to send to friends.
    /// </summary>
    public partial class InvitationWindow : Window
    {
        public InvitationWindow()
        {
            InitializeComponent();
            txInvitation.Text = "https://rooms.example/" + TeammateViewModel.Instance().lJoinRoomId.ToString();
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                tbTips.Visibility = Visibility.Visible;
                Clipboard.SetText(txInvitation.Text);
            }
            catch { };
        }
    }
}
