/*
 * Shows a recharge dialog through a message-bus round trip. Construction registers a
 * RechargeWndReq handler and refreshes the login state held by the shared login proxy. A button
 * click first posts a ClickEvent, then posts RechargeWndReq when logged in, or ReqLoginWnd
 * otherwise. The registered handler answers RechargeWndReq by opening a modal RechargeWnd on the
 * UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using Zenterix.Utility.DebugInfo;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.WatchFrame.Recharge
{
    /// <summary>
    /// 小充值
    /// </summary>
    public partial class RechargeCtrl
    {
        /// <summary>
        /// Taken once at construction from NetImpl and may be null, so each use checks it.
        /// </summary>
        private LoginProxy loginProxy = NetImpl.loginProxy;
        public RechargeCtrl()
        {
            InitializeComponent();
            _initAction();
            _initLoginProxy();
        }

        private void _initAction()
        {
            try
            {
                BusImpl.Register(typeof(RechargeWndReq), (obj) =>
                {
                    try
                    {
                        if (obj is RechargeWndReq)
                        {
                            _showRechargeWnd();
                        }
                    }
                    catch (Exception err)
                    {
                        DebugView.WriteLine(err.Message);
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        private void _initLoginProxy()
        {
            try
            {
                loginProxy?.UpdateLoginState();
            }
            catch (Exception err)
            {
                DebugView.WriteLine(err.Message);
            }
        }

        private void RechargeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Posted before the login check, so the click is reported either way.
                BusImpl.PostMessage(new ClickEvent() { sEventKey = "Audience/LiveRoom/Recharge" });

                // A null proxy counts as logged out and leads to the login window.
                if (loginProxy != null && loginProxy.LoginArgs.bLogin)
                {
                    BusImpl.PostMessage(new RechargeWndReq());
                }
                else
                {
                    BusImpl.PostMessage(new ReqLoginWnd());
                }
            }
            catch (Exception err)
            {
                DebugView.WriteLine(err.Message);
            }
        }
        private void _showRechargeWnd()
        {
            try
            {
                // Runs the lambda at once when already on the UI thread, or queues it there when
                // the bus calls from another thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    RechargeWnd rechargeWnd = new RechargeWnd
                    {
                        Owner = Application.Current.MainWindow,
                    };
                    // Blocks until the dialog closes, and Owner keeps it above the main window.
                    rechargeWnd.ShowDialog();
                });
            }
            catch (Exception err)
            {
                DebugView.WriteLine(err.Message);
            }
        }
    }
}
