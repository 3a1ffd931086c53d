/*
 * Code-behind for the newer modal message box. ShowMessageBox fills the title, text, state icon,
 * button captions, colours and checkbox from a NewMsgBoxOption, then blocks in ShowDialog. While
 * the window is open, button clicks and checkbox changes accumulate flags in ResultBtnType, which
 * the caller reads after the call returns.
 */
using System.Windows;
using BelvaTra.MsgBox;

namespace BelvaTra.MsgBoxAgent
{
    /// <summary>
    /// NewMessageBoxWnd.xaml 的交互逻辑
    /// </summary>
    public partial class NewMessageBoxWnd : Window
    {
        /// <summary>
        /// Holds BtnType flags: the closing action chosen (Confirm, Cancel or Close), combined with
        /// Check when the checkbox is ticked, for example Confirm | Check.
        /// </summary>
        public NewMsgBoxOption.BtnType ResultBtnType { get; set; }


        public NewMessageBoxWnd()
        {
            InitializeComponent();
        }

        public void ShowMessageBox(NewMsgBoxOption option)
        {
            MsgTitle.Text = option.Title;
            MsgText.Text = option.Content;
            //标题样式
            if (option.State == NewMsgBoxOption.TitleState.Success)
            {
                SuccessImage.Visibility = Visibility.Visible;
                WarnImage.Visibility = Visibility.Collapsed;
                ErrImage.Visibility = Visibility.Collapsed;
            }else if (option.State == NewMsgBoxOption.TitleState.Warn)
            {
                SuccessImage.Visibility = Visibility.Collapsed;
                WarnImage.Visibility = Visibility.Visible;
                ErrImage.Visibility = Visibility.Collapsed;
            }else if (option.State == NewMsgBoxOption.TitleState.Err)
            {
                SuccessImage.Visibility = Visibility.Collapsed;
                WarnImage.Visibility = Visibility.Collapsed;
                ErrImage.Visibility = Visibility.Visible;
            }
            else
            {
                // Any state other than the three named ones shows no icon.
                SuccessImage.Visibility = Visibility.Collapsed;
                WarnImage.Visibility = Visibility.Collapsed;
                ErrImage.Visibility = Visibility.Collapsed;
            }

            CancelButton.Content = option.CancelBtnText;
            ConfirmButton.Content = option.ConfirmBtnText;
            //隐藏所有按钮
            CancelButton.Visibility = Visibility.Collapsed;
            ConfirmButton.Visibility = Visibility.Collapsed;
            CheckBox.Visibility = Visibility.Collapsed;
            //按钮显示逻辑
            if (((int)option.BtnTypeType & (int)NewMsgBoxOption.BtnType.Confirm) ==
                (int)NewMsgBoxOption.BtnType.Confirm)
            {
                // Each control appears only if its bit is set in BtnTypeType: with Confirm |
                // Check, Confirm and the checkbox show while Cancel stays hidden.
                ConfirmButton.Visibility = Visibility.Visible;
            }

            if (((int)option.BtnTypeType & (int)NewMsgBoxOption.BtnType.Cancel) ==
                (int)NewMsgBoxOption.BtnType.Cancel)
            {
                CancelButton.Visibility = Visibility.Visible;
            }
            //复选框
            if (((int)option.BtnTypeType &(int)NewMsgBoxOption.BtnType.Check) ==
                (int)NewMsgBoxOption.BtnType.Check)
            {
                CheckBox.Visibility = Visibility.Visible;
                CheckBox.IsChecked = option.IsCheck;
            }

            //确认按钮颜色设置
            if (option.ConfirmBackground!=null)
            {
                // The same brush is used for the normal, hover and pressed states, so the confirm
                // button keeps one colour while pointed at or pressed.
                ConfirmButton.Background =option.ConfirmBackground;
                ConfirmButton.HoverBackground =option.ConfirmBackground;
                ConfirmButton.PushBackground =option.ConfirmBackground;
            }

            if (option.ConfirmForeground!=null)
            {
                ConfirmButton.Foreground =option.ConfirmForeground;
                ConfirmButton.HoverForeground =option.ConfirmForeground;
                ConfirmButton.PushForeground =option.ConfirmForeground;
            }

            if (!string.IsNullOrWhiteSpace(option.CheckBoxText))
            {
                // Blank or whitespace text leaves the checkbox's existing caption in place.
                CheckBox.Content = option.CheckBoxText;
            }

            if (CheckBox.IsChecked.GetValueOrDefault())
            {
                // Seeds the Check flag from the initial checkbox state; ORing is idempotent, so a
                // bit already set by the Checked handler is unaffected.
                ResultBtnType |= NewMsgBoxOption.BtnType.Check;
            }
            // Blocks until a click handler or some other close path closes the window.
            this.ShowDialog();
        }
        
        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            // Each closing button ORs in its own flag, keeping any Check bit already set.
            ResultBtnType |= NewMsgBoxOption.BtnType.Close;
            this.Close();
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            ResultBtnType |= NewMsgBoxOption.BtnType.Cancel;
            this.Close();
        }

        private void ConfirmButton_OnClick(object sender, RoutedEventArgs e)
        {
            ResultBtnType |= NewMsgBoxOption.BtnType.Confirm;
            this.Close();
        }

        private void CheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            ResultBtnType |= NewMsgBoxOption.BtnType.Check;
        }

        private void CheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            // Clears only the Check bit and leaves the other flags as they are.
            ResultBtnType &= ~NewMsgBoxOption.BtnType.Check;
        }
    }
}
