/*
 * Takes the text typed in the content box, passes it to the shared AnchorVM as the live
 * announcement, then closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// PresenterLiveAnnouncement.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterLiveAnnouncement : Window
    {



        private void Save(object sender, RoutedEventArgs e)
        {

            AnchorVM.Instance().SaveLiveAnnouncement(content.Text);
            this.Close();
        }


    }
}
