using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Asks for the new room's name, password, size, tag and speak rule; the caller reads them when bConfirm.
    /// </summary>
    public partial class CreateRoomWindow : Window
    {
        public CreateRoomWindow(bool bPresenter)
        {
            InitializeComponent();
            this.bPresenter = bPresenter;
        }

        public bool bPresenter { get; private set; }
        public bool bConfirm { get; private set; }
        public string sRoomName { get; private set; } = "";
        public string sPassword { get; private set; } = "";
        public int iRoomNum { get; private set; }
        public int iIndex { get; private set; }
        public bool Forbid { get; private set; }

        public bool bTagLayoutVisible
        {
            get { return tagLayout.Visibility == Visibility.Visible; }
            set { tagLayout.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            sRoomName = txtRoomName.Text;
            sPassword = txtPassword.Text;
            iRoomNum = int.Parse((string)((ComboBoxItem)cmbRoomNum.SelectedItem).Content);
            iIndex = tagLayout.SelectedIndex < 0 ? 0 : tagLayout.SelectedIndex;
            Forbid = chkForbid.IsChecked == true;
            bConfirm = true;
            Close();
        }
    }
}
