/*
 * A modal dialog whose message is shown as rich text, returning true only when OK was pressed.
 * ShowWndNormal fills the buttons and text from a RichMessageBoxOption and then blocks in
 * ShowDialog. The click handlers store the answer in bRet before closing, and ShowWndNormal reads
 * it once the dialog returns.
 */
using BelvaTra.MsgBox.Option;
using System;
using System.Windows;
using System.Windows.Input;

namespace BelvaTra.MsgBox
{
    /// <summary>
    /// RichWnd.xaml 的交互逻辑
    /// </summary>
    public partial class RichWnd : Window
    {
        /// <summary>
        /// True only after OK, and read by ShowWndNormal once ShowDialog returns.
        /// </summary>
        private bool bRet { get; set; }

        public RichWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        public bool ShowWndNormal(RichMessageBoxOption opt)
        {
            try
            {
                if (null == opt)
                {
                    return false;
                }

                // The owner is always the main window; the option has no field to choose another.
                Owner = Application.Current.MainWindow;
                BtnCancel.Visibility = opt.CancelVisible ? Visibility.Visible : Visibility.Hidden;
                // The message goes through ZenterixRichTextBox, so at most one anchor tag in it
                // becomes a clickable link.
                MsgBlock.RichText = opt.MsgText;
                BtnOk.Content = opt.OkContent;
                BtnCancel.Content = opt.CancelContent;
                // Blocks until OK or the close button closes the window.
                ShowDialog();

                return bRet;
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Lets the window be dragged from any point that doesn't handle the press. The Pressed
        /// check avoids the exception DragMove throws when the button is already up.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// bRet must be set before Close, because ShowWndNormal reads it right after ShowDialog
        /// returns.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bRet = true;
                Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bRet = false;
                Close();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
