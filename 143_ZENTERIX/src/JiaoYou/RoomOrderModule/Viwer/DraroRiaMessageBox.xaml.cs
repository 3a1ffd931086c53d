/*
 * Code-behind for a modal confirmation window. ShowWndNormal copies the request's texts and
 * visibility flags onto the controls, optionally sets an owner, and opens the window as a topmost
 * dialog. Once the window closes, it returns the result that the button handlers stored in bRet.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

using Zenterix.MessageBus.CmdJiaoYou;

namespace Zenterix.JiaoYou.RoomOrderModule.Viwer
{
    /// <summary>
    /// DraroRiaMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class DraroRiaMessageBox : Window
    {
        /// <summary>
        /// Starts false, so closing the window without either button reports false.
        /// </summary>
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

        private System.Timers.Timer timeOut = new System.Timers.Timer();
        public DraroRiaMessageBox()
        {
            
            InitializeComponent();


        }

        public bool ShowWndNormal(DraroRiaMessageBoxReq cmd)
        {
            try
            {
                if (cmd == null)
                {
                    return false;
                }

                if (cmd.HasOwner)
                {
                    // An explicit owner window wins; otherwise the application's main window is
                    // used.
                    this.Owner = cmd.pWnd != null ? cmd.pWnd : Application.Current.MainWindow;
                }


                BtnCancel.Visibility = cmd.CancelVisible ? Visibility.Visible : Visibility.Collapsed;
                MsgBlock.Text = cmd.MsgText;
                BtnOk.Content = cmd.OkContent;
                BtnCancel.Content = cmd.CancelContent;
                TitleLabel.Content = cmd.TitleText;
                TipIcon.Visibility = cmd.IconVisible ? Visibility.Visible : Visibility.Collapsed;

                // A zero or negative value keeps the line height set in the XAML.
                if (cmd.TextLineHeight > 0)
                {
                    MsgBlock.LineHeight = cmd.TextLineHeight;
                }


                

                this.Topmost = true;
                // Blocks until Close is called, so bRet has been set by the time it returns.
                this.ShowDialog();
                
                return this.bRet;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Recorded before Close so that ShowWndNormal, resuming after ShowDialog, returns
                // true.
                bRet = true;
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Marks a cancel or close as false before the dialog ends.
                bRet = false;
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        private static Dictionary<int, BitmapImage> TipImage = new Dictionary<int, BitmapImage>();
    }
}
