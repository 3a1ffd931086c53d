/*
 * A draggable window for editing the room announcement, bound to the shared JiaoyouVM instance. It
 * asks that instance to fetch the current text when opened, and on save passes the text box
 * content back to it before closing.
 */
using System.Windows;
using System.Windows.Input;
using Zenterix.AnchorPage.ViewModel;

namespace Zenterix.AnchorPage.View
{
    /// <summary>
    /// EditRoomIntroduceWnd.xaml 的交互逻辑
    /// </summary>
    public partial class EditRoomIntroduceWnd
    {
        public EditRoomIntroduceWnd()
        {
            InitializeComponent();
            DataContext = JiaoyouVM.Instance;
            JiaoyouVM.Instance.FetchAnnouncement();
        }

        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save(object sender, RoutedEventArgs e)
        {
            // The window closes right after the request call, without checking a result.
            JiaoyouVM.Instance.ReqModifyAnnouncement(this.content.Text);
            this.Close();
        }

        /// <summary>
        /// 移动窗体
        /// </summary>
        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        //文本框的内容变化事件
        private void TextChange(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // With 12 characters typed and MaxLength 200, the counter reads 12/200. A
                // MaxLength of 0 would show 12/0.
                this.contextCount.Text = string.Format("{0}/{1}", this.content.Text.Length, this.content.MaxLength);
            }
            catch
            {
                // ignored
            }
        }
    }
}
