/*
 * Handles the recharge and noble buttons by posting messages on the message bus. A recharge click
 * is first reported, then opens the recharge window for a logged-in user or asks for the login
 * window otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;



using MsgBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdRenew;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus;
using Zenterix.Utility.DebugInfo;
using Zenterix.LiveInfoContainer.ViewModel;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// RechargeView.xaml 的交互逻辑
    /// </summary>
    public partial class RechargeView : UserControl
    {
        public RechargeView()
        {
            InitializeComponent();
            _initLoginProxy();
        }

        void _initLoginProxy()
        {

        }

        private void RechargeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var cliEvent = new ClickEvent();
                cliEvent.sEventKey = "Audience/LiveRoom/Recharge";
                CommImpl.Impl.PostMessage(cliEvent);

                // Login state is read from the shared CenterInfo at click time, so a user who logs
                // in later reaches the recharge window on the next click.
                if (global::MsgBus.CenterInfo.Instance().bLogined)
                {
                    LocalCommImpl.Instance().PostMessage((LocalCommDefine.LCD_M_SHOWRECHARGE), null);
                }
                else
                {
                    CommImpl.Impl.PostMessage(new ReqLoginWnd());
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void BtnNoble_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The noble button posts ShowNobel without any login check.
                ShowNobel msg = new ShowNobel();
                CommImpl.Impl.PostMessage(msg);
            }
            catch
            { }
        }
    }
}
