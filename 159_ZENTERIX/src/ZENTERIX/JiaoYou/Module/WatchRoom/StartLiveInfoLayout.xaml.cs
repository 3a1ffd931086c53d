/*
 * Panel of room details bound to the AnchorVM singleton. It opens the room introduction and live
 * announcement dialogs modally. EditTittle toggles the title box between read-only and editing on
 * each click. On every toggle it swaps the button label and its normal, hover and pressed icons,
 * and it saves the title when editing ends.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;
using Zenterix.JiaoYou.Module.WatchRoom.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    public partial class StartLiveInfoLayout : UserControl
    {
        public StartLiveInfoLayout()
        {
            this.DataContext = AnchorVM.Instance;
            this.InitializeComponent();
        }

        private void RoomIntroduceClick(object sender, RoutedEventArgs e)
        {
            var dialog = new RoomIntroduce();
            dialog.ShowDialog();
        }

        private void EditTittle(object sender, RoutedEventArgs e)
        {
            // The label is chosen from the state before the toggle below: entering edit mode shows
            // a text label, and leaving it clears the label.
            if (this.tittleEdit.IsReadOnly)
            {
                this.tittleEditBtn.Content = "保存";
            }
            else
            {
                this.tittleEditBtn.Content = "";
            }

            // Leaving edit mode with an empty title only shows a prompt; it does not stop the
            // toggle or the save that follow.
            if (!this.tittleEdit.IsReadOnly && this.tittleEdit.Text.Length == 0)
            {
                BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption { MsgText = "写个标题吸引更多的粉丝", CancelVisible = false });
            }

            // Every check after this line sees the new state, so true here means editing has just
            // ended.
            this.tittleEdit.IsReadOnly = !this.tittleEdit.IsReadOnly;

            this.tittleEdit.BorderThickness = this.tittleEdit.IsReadOnly ? new Thickness(0) : new Thickness(1);

            // In read-only mode the button shows the edit icons, and while editing it shows the
            // save icons; the same rule picks all three images below.
            String strIp = this.tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/tittle/edit-tittle-1.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/save.1.png";
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            // OnLoad reads the whole image at EndInit, so the bitmap does not keep the resource
            // stream open afterwards.
            img.CacheOption = BitmapCacheOption.OnLoad;
            img.UriSource = new Uri(strIp);
            img.EndInit();
            tittleEditBtn.Icon = img;

            string strHIp = this.tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/tittle/edit-tittle-2.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/save.2.png";
            BitmapImage Hoverimg = new BitmapImage();
            Hoverimg.BeginInit();
            Hoverimg.CacheOption = BitmapCacheOption.OnLoad;
            Hoverimg.UriSource = new Uri(strHIp);
            Hoverimg.EndInit();
            tittleEditBtn.HoverIcon = Hoverimg;

            String strPip = this.tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/tittle/edit-tittle-3.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/Anchor/save.3.png";
            BitmapImage PushImg = new BitmapImage();
            PushImg.BeginInit();
            PushImg.CacheOption = BitmapCacheOption.OnLoad;
            PushImg.UriSource = new Uri(strPip);
            PushImg.EndInit();
            tittleEditBtn.PushIcon = PushImg;

            if (this.tittleEdit.IsReadOnly)
            {
                // The title is saved before the empty-title fallback below, so the view model
                // receives the empty string while the box shows a default welcome text built from
                // WatchVM's presenter nick.
                AnchorVM.Instance.SaveRoomTittle(this.tittleEdit.Text);
                if (this.tittleEdit.Text.Length == 0)
                {
                    this.tittleEdit.Text = string.Format("欢迎来到{0}的直播间", WatchVM.Instance.sPresenterNick);
                }
            }
            else
            {
                this.tittleEdit.Focus();
                // Places the caret after the last character with nothing selected, so typing
                // appends to the existing title.
                this.tittleEdit.Select(this.tittleEdit.Text.Length, 0);
            }

        }

        private void LiveAnnouncementClick(object sender, RoutedEventArgs e)
        {
            var dialog = new PresenterLiveAnnouncement();
            dialog.ShowDialog();
        }
    }
}
