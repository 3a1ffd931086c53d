/*
 * Confirmation dialog for unbinding an account: it shows the account's name and avatar, and
 * records in bIsOk whether the user chose OK before it closed.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using RALVAZA;
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Zenterix.VideoManagerWindow.Views.PublishManager
{
    /// <summary>
    /// UnbindAccountConfirmWnd.xaml 的交互逻辑
    /// </summary>
    public partial class UnbindAccountConfirmWnd : Window
    {

        /// <summary>
        /// Stays false unless OK is clicked, so Cancel or any other close leaves it false for the
        /// caller to read afterwards.
        /// </summary>
        public bool bIsOk = false;

        public UnbindAccountConfirmWnd(ThirdAuthBindInfo accountInfo)
        {
            InitializeComponent();
            this.UseLayoutRounding = true;

            try
            {
                this.UserNameTb.Text = accountInfo.username;
                // If avator is null or not an absolute URI, the Uri constructor throws, leaving
                // the name already set but no avatar.
                this.AvatarImg.Source = new BitmapImage(new Uri(accountInfo.avator));
            }
            catch
            { }
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            this.Close();
        }


        private void OkBtn_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            this.bIsOk = true;
            this.Close();
        }
    }
}
