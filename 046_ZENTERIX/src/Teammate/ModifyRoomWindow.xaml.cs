using System.Windows;
using System.Windows.Controls;
using Zenterix.Teammate.ViewModel;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Asks for the joined room's new name, password, size and tag and sends them (ReqModifyRoom).
    /// </summary>
    public partial class ModifyRoomWindow : Window
    {
        public ModifyRoomWindow()
        {
            InitializeComponent();
            tagLayout.ItemsSource = TeammateViewModel.Instance().vCreateMaTag;
        }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            int iMaxUser = int.Parse((string)((ComboBoxItem)cmbRoomNum.SelectedItem).Content);
            int index = tagLayout.SelectedIndex < 0 ? 0 : tagLayout.SelectedIndex;
            TeammateViewModel.Instance().ReqModifyRoom(txtRoomName.Text, txtPassword.Text, iMaxUser, index);
            Close();
        }
    }
}
