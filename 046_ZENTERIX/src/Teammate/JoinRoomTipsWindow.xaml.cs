using System.Windows;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Asks for the password of a locked room; the caller joins with sPassword when bComfirm.
    /// </summary>
    public partial class JoinRoomTipsWindow : Window
    {
        public JoinRoomTipsWindow(string sRoomName, string sCount)
        {
            InitializeComponent();
            txRoomName.Text = sRoomName;
            txCount.Text = sCount;
        }

        public bool bComfirm { get; private set; }
        public string sPassword { get; private set; } = "";

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            sPassword = pwdBox.Password;
            bComfirm = true;
            Close();
        }
    }
}
