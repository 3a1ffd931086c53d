/*
 * Shows a result window bound to the view model from TVViewModel.Instance(). The user can drag it
 * with the left mouse button, open a help web page through the shell, and close it, which hands
 * focus back to the application's main window. Each handler swallows its own exceptions, so a
 * failure leaves the window as it was.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.RoomExtra.TVView.ViewModel;
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.RoomExtra.TVView
{
    /// <summary>
    /// 结果窗口
    /// </summary>
    public partial class ResultWnd : Window
    {
        #region 构造函数
        public ResultWnd()
        {
            InitializeComponent();
            this.DataContext = TVViewModel.Instance();
        }
        #endregion 构造函数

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
                // Close runs first, then the main window is activated so focus returns to it; this
                // step is skipped when the application has no main window.
                if (Application.Current.MainWindow != null)
                {
                    Application.Current.MainWindow.Activate();
                }
            }
            catch (Exception)
            {}
        }
        #endregion 事件处理

        #region 功能函数
        /// <summary>
        /// 跳转到TV版开播教程网页
        /// </summary>
        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "https://help.example/product/131";
                if (url.Length != 0)
                {
                    // With UseShellExecute set to true, the OS opens the address in the default
                    // browser instead of trying to run it as an executable.
                    Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
                }
            }
            catch (Exception)
            { }
        }
        #endregion 功能函数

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
    }
}
