/*
 * Modal dialog window whose buttons close it with a result: OK gives true, while Cancel and the
 * close button give false. ShowWnd returns that value after ShowDialog ends. The window binds to
 * the shared MessageBoxVM, which sets the texts and button visibility before showing, and it
 * reactivates its owner once closed.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace PeldaVo.Base.Utility
{
    /// <summary>
    /// MessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class MessageBox : Window
    {
        /// <summary>
        /// Starts false, so closing the window any other way, or a failure inside ShowWnd, yields
        /// false.
        /// </summary>
        private bool bRet { get; set; }
        public MessageBox()
        {
            this.InitializeComponent();
            this.DataContext = MessageBoxVM.Instance;

            this.Closed += (object sender, EventArgs args) =>
            {
                Owner?.Activate();
            };
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            try
            {
                SetResult(false);
            }
            catch
            {
                // ignored
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove is valid only while the left button is down, hence the check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch
            {
                // ignored
            }
        }

        private void SetResult(bool bOk)
        {
            try
            {
                bRet = bOk;
                Close();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            try
            {
                SetResult(true);
            }
            catch
            {
                // ignored
            }
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            try
            {
                SetResult(false);
            }
            catch
            {
                // ignored
            }
        }

        public bool ShowWnd(MsgBoxOption option)
        {
            try
            {
                if (option == null)
                {
                    return false;
                }

                // Without a ParentWnd, the application's main window becomes the owner, and the
                // Closed handler reactivates it.
                Owner = option.ParentWnd ?? Application.Current.MainWindow;
                ShowDialog();
            }
            catch (Exception)
            {
                // ignored
            }

            return bRet;
        }
    }
}
