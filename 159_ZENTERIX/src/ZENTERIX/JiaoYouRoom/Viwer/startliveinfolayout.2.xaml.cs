/*
 * Drives the stream-setup panel: one button opens the room introduction as a modal dialog, and the
 * other flips the title box between read-only display and editing. Each flip swaps the button
 * caption, the box border and the button's normal, hover and pressed icons. It then either focuses
 * the box for typing or saves the title through AnchorVM, showing a default welcome title when the
 * saved text was empty.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// StartLiveInfoLayout.xaml 的交互逻辑
    /// </summary>
    public partial class StartLiveInfoLayout : UserControl
    {


        private void RoomIntroduceClick(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks this handler until the introduction window closes.
            RoomIntroduce roomIntroduce = new RoomIntroduce();
            roomIntroduce.ShowDialog();
        }
  

        private void EditTittle(object sender, RoutedEventArgs e)
        {
            // IsReadOnly is read before the flip further down, so true here means the box is about
            // to become editable.
            if (tittleEdit.IsReadOnly)
            {
                this.tittleEditBtn.Content = "保存";
            }
            else
            {
                this.tittleEditBtn.Content = "";
            }

            // Runs when leaving edit mode with an empty title; the prompt is posted, but the
            // handler still goes on to save.
            if (!tittleEdit.IsReadOnly && tittleEdit.Text.Length==0)
            {
                MessageBoxReq tempReq = new MessageBoxReq();
                tempReq.MsgText = "写个标题吸引更多的粉丝";
                tempReq.CancelVisible = false;
                //弹框提示
                CommImpl.Impl.PostMessage(tempReq);
            }
            this.tittleEdit.IsReadOnly = !this.tittleEdit.IsReadOnly;
            // After the flip, edit mode gets a one-pixel border and display mode gets none.
            this.tittleEdit.BorderThickness= tittleEdit.IsReadOnly?new Thickness(0):new Thickness(1);

            // Icons follow the new state: edit-title images while read-only, save images while
            // editing; the same choice repeats for the hover and pressed icons below.
            string defaultIconpath = tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/tittle/edit-tittle-1.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/save.1.png";
            System.Windows.Media.Imaging.BitmapImage DefaultImg = new System.Windows.Media.Imaging.BitmapImage();
            DefaultImg.BeginInit();
            DefaultImg.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            DefaultImg.UriSource = new Uri(defaultIconpath, UriKind.Absolute);
            DefaultImg.EndInit();
            tittleEditBtn.Icon = DefaultImg;

            string HoverIconpath = tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/tittle/edit-tittle-2.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/save.2.png";
            System.Windows.Media.Imaging.BitmapImage HoverImg = new System.Windows.Media.Imaging.BitmapImage();
            HoverImg.BeginInit();
            HoverImg.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            HoverImg.UriSource = new Uri(HoverIconpath, UriKind.Absolute);
            HoverImg.EndInit();
            tittleEditBtn.HoverIcon = HoverImg;

            string PushpathIconpath = tittleEdit.IsReadOnly ? "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/tittle/edit-tittle-3.png" : "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/presenter/save.3.png";
            System.Windows.Media.Imaging.BitmapImage PushImg = new System.Windows.Media.Imaging.BitmapImage();
            PushImg.BeginInit();
            PushImg.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            PushImg.UriSource = new Uri(PushpathIconpath, UriKind.Absolute);
            PushImg.EndInit();
            tittleEditBtn.PushIcon = PushImg;
            
            if (!tittleEdit.IsReadOnly)
            {
                tittleEdit.Focus();//获得焦点
                // A zero-length selection at the end puts the caret after the last character.
                tittleEdit.Select(tittleEdit.Text.Length, 0);
            }
            else
            {
                // The empty string is what gets saved; the welcome text built from the presenter
                // nickname only fills the box afterwards.
                AnchorVM.Instance().SaveRoomTittle(tittleEdit.Text);
                if (tittleEdit.Text.Length == 0)
                {
                    tittleEdit.Text = string.Format("欢迎来到{0}的直播间",WatchVM.Instance().sPresenterNick);
                }
            }

        }

    }
}
