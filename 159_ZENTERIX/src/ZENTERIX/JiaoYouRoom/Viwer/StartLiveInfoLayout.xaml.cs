using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Zenterix.JiaoYouRoom.ViewModel;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// StartLiveInfoLayout.xaml 的交互逻辑
    /// </summary>
    public partial class StartLiveInfoLayout : UserControl
    {
        public StartLiveInfoLayout()
        {
            // Binds the title, level and counters to the shared WatchVM.
            DataContext = WatchVM.Instance();
            InitializeComponent();
        }
        
        private void RoomIntroduceClick(object sender, RoutedEventArgs e)
        {
            RoomIntroduce introduceWin = new RoomIntroduce();
            introduceWin.ShowDialog();
        }

        /// <summary>
        /// One button toggles the title box between read-only and editing. Entering edit mode
        /// focuses the box, and leaving it saves the title.
        /// </summary>
        private void EditTittle(object sender, RoutedEventArgs e)
        {
            // The label is chosen from the state before the toggle below. Read-only now means
            // editing next, so the button shows the save label.
            if (tittleEdit.IsReadOnly)
            {
                this.tittleEditBtn.Content = "保存";
            }
            else
            {
                this.tittleEditBtn.Content = "";
            }
            // This is also checked before the toggle. It prompts only when leaving edit mode with
            // an empty title, and the empty title is still saved below.
            if (!tittleEdit.IsReadOnly && tittleEdit.Text.Length == 0)
            {
                MessageBoxReq messageBoxReq = new MessageBoxReq();
                messageBoxReq.MsgText = "写个标题吸引更多的粉丝";
                messageBoxReq.CancelVisible = false;
                Impl.PostMessage(messageBoxReq);
            }
            tittleEdit.IsReadOnly = !tittleEdit.IsReadOnly;
            // The border is shown only while editing.
            tittleEdit.BorderThickness = tittleEdit.IsReadOnly ? new Thickness(0) : new Thickness(1);

            // The normal, hover and pushed icons are picked after the toggle: edit icons when
            // read-only, save icons while editing. OnLoad reads each image fully at EndInit.
            string path1 = tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/tittle/edit-tittle-1.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/save.1.png";
            var imageSource1 = new BitmapImage();
            imageSource1.BeginInit();
            imageSource1.CacheOption = BitmapCacheOption.OnLoad;
            imageSource1.UriSource = new Uri(path1);
            imageSource1.EndInit();
            tittleEditBtn.Icon = imageSource1;

            string path2 = tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/tittle/edit-tittle-2.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/save.2.png";
            var imageSource2 = new BitmapImage();
            imageSource2.BeginInit();
            imageSource2.CacheOption = BitmapCacheOption.OnLoad;
            imageSource2.UriSource = new Uri(path2);
            imageSource2.EndInit();
            tittleEditBtn.HoverIcon = imageSource2;

            string path3 = tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/tittle/edit-tittle-3.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/save.3.png";
            var imageSource3 = new BitmapImage();
            imageSource3.BeginInit();
            imageSource3.CacheOption = BitmapCacheOption.OnLoad;
            imageSource3.UriSource = new Uri(path3);
            imageSource3.EndInit();
            tittleEditBtn.PushIcon = imageSource3;

            if (!tittleEdit.IsReadOnly){
                tittleEdit.Focus();
                // Puts the caret at the end without selecting any text.
                tittleEdit.Select(tittleEdit.Text.Length, 0);
            }else{

                // The title is saved before the fallback below, so an empty title is sent as empty
                // and the welcome text only appears locally.
                AnchorVM.Instance().SaveRoomTittle(tittleEdit.Text);

                if (tittleEdit.Text.Length == 0)
                {
                    tittleEdit.Text = string.Format("欢迎来到{0}的直播间", WatchVM.Instance().sPresenterNick);
                }
            }
        }

        private void LiveAnnouncementClick(object sender, RoutedEventArgs e)
        {
            PresenterLiveAnnouncement livaAnnou = new PresenterLiveAnnouncement();
            livaAnnou.ShowDialog();
        }
    }
}
