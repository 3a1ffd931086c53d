/*
 * Title bar view that builds its own TitleViewModel and feeds it room title edits, game choices
 * from GameList and notice actions. Clicking the title sets bIsEdittingTitle and focuses and
 * selects the text. Enter or the finish button moves focus to GameTypeBkg, so the lost-focus
 * handler saves the title and clears the flag. The notice popup follows mouse enter and leave, and
 * only a room owner opens the notice editor.
 */
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel;
using BelvaTra;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.CloudGame.Module.Title
{
    public partial class TitleView : UserControl
    {
        private TitleViewModel _vm = null;

        public TitleView()
        {
            InitializeComponent();

            // The view model is made here and receives this view, replacing any DataContext set
            // from outside.
            this.DataContext = _vm = new TitleViewModel(this);

            this.GameList.CodeTextChangeEvent += this.OnCodeTextChange;
        }

        /// <summary>
        /// 标题编辑输入框丢失焦点
        /// </summary>
        private void OnTitleLostFocused(object sender, RoutedEventArgs e)
        {
            try
            {
                // The title is sent on every focus loss, even when the text is unchanged, and the
                // flag is cleared only if ModifyTitle does not throw.
                _vm.ModifyTitle(this.RoomTitleText.Text);
                _vm.bIsEdittingTitle = false;
            }
            catch { }
        }

        /// <summary>
        /// 修改标题
        /// </summary>
        private void OnClickEditTitle(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _vm.bIsEdittingTitle = true;
                this.RoomTitleText.Focus();
                this.RoomTitleText.SelectAll();
            }
            catch { }
        }

        private void OnCodeTextChange(object sender, string codeText)
        {
            try
            {
                // The selected code text is stored first, so ModifyGameName can read the new
                // value.
                _vm.gameListGameSelected = codeText;
                _vm.ModifyGameName();
            }
            catch { }
        }

        /// <summary>
        /// 编辑房间文本框修改结束
        /// </summary>
        private void OnRoomTitletBoxKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    // Focus is moved away instead of saving here, so the save happens once, in
                    // OnTitleLostFocused.
                    this.GameTypeBkg.Focus();
                }
            }
            catch { }
        }

        private void OnClickFinishEditTitleBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                this.GameTypeBkg.Focus();
            }
            catch { }
        }

        /// <summary>
        /// 显示公告
        /// </summary>
        private void NoticeStackPanel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                this.NoticePopup.IsOpen = true;
            }
            catch { }
        }

        /// <summary>
        /// 隐藏公告
        /// </summary>
        private void NoticeStackPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                this.NoticePopup.IsOpen = false;
            }
            catch { }
        }

        /// <summary>
        /// 编辑公告
        /// </summary>
        private void NoticeEditButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Non-owners get no editor and no message.
                if (!_vm.bIsRoomOwner)
                {
                    return;
                }
                var NoteditWnd = new NoticeEdittingWnd();
                // The editor is owned by the top window from FXService, and ShowWindow receives
                // the view model.
                NoteditWnd.Owner = FXService.Instance.GetTopWnd();
                NoteditWnd.ShowWindow(_vm);
            }
            catch { }
        }

    }
}
