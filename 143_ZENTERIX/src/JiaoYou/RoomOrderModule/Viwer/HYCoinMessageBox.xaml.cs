/*
 * Modal confirmation box that ShowWndNormal fills from an HYCoinMessageBoxReq, shows with
 * ShowDialog, and answers with the button the user pressed. The OK handler sets bRet to true and
 * CloseBtn_Click sets it to false before closing. ShowWndNormal reads bRet only after ShowDialog
 * returns. A null request or any exception gives false.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using Zenterix.MessageBus.CmdJiaoYou;

namespace Zenterix.JiaoYou.RoomOrderModule.Viwer
{
    /// <summary>
    /// HYCoinMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class HYCoinMessageBox : Window
    {
        static Dictionary<int, BitmapImage> TipImage = new Dictionary<int, BitmapImage>();


        private bool bRet
        {
            get;
            set;
        }
        private bool bIsTimeOut
        {
            get;
            set;
        }
        System.Timers.Timer timeOut = new System.Timers.Timer();
        public HYCoinMessageBox()
        {
            InitializeComponent();
 
        }

        /// <summary>
        /// 正常模式显示	
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public bool ShowWndNormal(HYCoinMessageBoxReq cmd)
        {
            try
            {
                if (cmd == null) return false;

                // With HasOwner set, the box is owned by the supplied window, or by the main
                // window when none is given; otherwise it has no owner.
                if (cmd.HasOwner)
                {
                    this.Owner = cmd.pWnd!=null ? cmd.pWnd : Application.Current.MainWindow;
                }
                this.BtnCancel.Visibility = cmd.CancelVisible ? Visibility.Visible : Visibility.Collapsed;//新老版本的区别
                this.MsgCoin.Text = cmd.MsgCoin;
                this.BtnOk.Content = "确定";
                this.BtnCancel.Content = "取消";
                TitleLabel.Content = cmd.TitleText;
                TipIcon.Visibility = Visibility.Visible;
                // The request's line height is applied only when it is positive; zero or less
                // keeps the XAML value.
                if (cmd.TextLineHeight > 0) MsgCoin.LineHeight = cmd.TextLineHeight;

                this.Topmost = true;

                this.ShowDialog(); //模态显示，一定要再show前面其他属性
               

                // Closing the box any other way leaves bRet at its default of false, so only the
                // OK button makes this return true.
                return bRet;
            }
            catch (Exception)
            {

            }
            return false;
        }

        #region 附属功能
        /// <summary>
        /// Overriding the window-level handler lets the user drag the box from any point, not only
        /// a title bar.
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
            catch (Exception)
            {
            }
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               
                {
                    bRet = true;

                    this.Close();
                }
            }
            catch (Exception)
            {

            }

        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {

            try
            {
               
                {
                    bRet = false;

                    this.Close();
                   
                }
            }
            catch (Exception)
            {
            }

        }

        #endregion

    }
}
