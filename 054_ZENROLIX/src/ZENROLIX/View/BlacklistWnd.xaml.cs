/*
 * A modal window, bound to the shared IMVM instance, that shows the blacklist and can be dragged
 * by its grid. Each time its list is scrolled to the very bottom it calls
 * IMVM.Instance.ReqBlacklist. ShowBlacklistWnd sets the owner to IMVM.Instance.MainWin and then
 * calls ShowDialog, so the call blocks until the window closes.
 */
using ZENROLIX.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZENROLIX.View
{
    /// <summary>
    /// BlacklistWnd.xaml 的交互逻辑
    /// </summary>
    public partial class BlacklistWnd : Window
    {
        public BlacklistWnd()
        {
            // DataContext is assigned before InitializeComponent, so the XAML bindings see
            // IMVM.Instance from the start.
            this.DataContext = IMVM.Instance;
            InitializeComponent();
            //SnapsToDevicePixels 元素是否采用最适于显示的矢量呈现措施。 
            //UseLayoutRounding 渲染时是否使控件边界与设备像素对齐

            this.UseLayoutRounding = true;
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // DragMove throws unless the left button is down; the empty catch swallows any
                    // such exception.
                    DragMove();//窗体拖动
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 挂载|打开/
        /// </summary>
        public bool ShowBlacklistWnd()
        {
            try
            {
                this.Owner = IMVM.Instance.MainWin;
                ShowDialog();
                return true;
            }
            catch (Exception)
            {
            }

            // Reached only if setting the owner or ShowDialog threw.
            return false;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BlackList_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                var scv = e.OriginalSource as ScrollViewer;
                if (scv == null)
                    return;

                // Both values must be non-zero, so a list that has not scrolled or cannot scroll
                // never requests anything. The request fires only when the offset equals
                // ScrollableHeight: offset 300 of 300 calls ReqBlacklist, and offset 0 of 0 does
                // not.
                if (scv.VerticalOffset != 0 && scv.ScrollableHeight != 0 && scv.VerticalOffset == scv.ScrollableHeight)
                {
                    IMVM.Instance.ReqBlacklist();
                }
            }
            catch
            {
            }
        }
    }
}
