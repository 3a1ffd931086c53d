/*
 * A modal settings dialog bound to IMVM.Instance and owned by the main window. The OK and close
 * buttons both set bRet, close the window and call SetReceiveConfig. ShowSettingWnd therefore
 * returns true after either button, and false if the window is closed another way or showing it
 * throws.
 */
using ZENROLIX.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace ZENROLIX.View
{
    /// <summary>
    /// RecvSettingWnd.xaml 的交互逻辑
    /// </summary>
    public partial class RecvSettingWnd : Window
    {
        /// <summary>
        /// The dialog's result; it stays false unless BtnOK_Click runs.
        /// </summary>
        bool bRet
        {
            get;
            set;
        }

        public RecvSettingWnd()
        {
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
                    DragMove();//窗体拖动
                }
            }
            catch
            {

            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bRet = true;
                this.Close();
                // SetReceiveConfig is called after Close, still inside this handler.
                IMVM.Instance.SetReceiveConfig();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 挂载|打开/
        /// </summary>
        public bool ShowSettingWnd()
        {
            try
            {
                this.Owner = IMVM.Instance.MainWin;
                ShowDialog();
                return bRet;
            }
            catch (Exception)
            {
            }

            return false;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // The close button behaves exactly like OK, including saving the receive config.
            BtnOK_Click(sender, e);
        }
    }
}
