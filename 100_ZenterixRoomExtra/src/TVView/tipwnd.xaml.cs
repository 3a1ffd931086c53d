/*
 * Modal text tip. ShowWnd writes the message into tipText and shows the window over the main
 * window, and the user closes it with the close button or drags it with the left mouse button.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.RoomExtra.TVView.ViewModel;
using System;
using System.Security.Principal;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.RoomExtra.TVView
{
    /// <summary>
    /// TIP窗口
    /// </summary>
    public partial class TipWnd : Window
    {
        #region 构造函数
        public TipWnd()
        {
            InitializeComponent();
        }
        #endregion 构造函数

        #region 功能函数
        /// <summary>
        /// 显示窗口
        /// </summary>
        public void ShowWnd(string text)
        {
            try
            {
                // Null or empty text returns without showing anything, so a caller can pass a
                // message without checking it.
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }

                tipText.Text = text;
                this.Owner = Application.Current.MainWindow;
                // ShowDialog does not return until the tip is closed, so the caller waits on the
                // user. An exception, for example from showing a window that was already closed,
                // is swallowed.
                this.ShowDialog();
            }
            catch (Exception)
            { }
        }
        #endregion 功能函数

        #region 事件处理
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {}
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception)
            {}
        }
        #endregion 事件处理
    }
}
