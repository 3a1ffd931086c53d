/*
 * Eager singleton that wires the order module's handlers. initAction initialises two message-box
 * helpers and registers a handler that opens the appeal window for an order id. The handler
 * ignores other payload types and, on the UI thread, opens GuruOrderApealWindow modally, owned by
 * the sender's window or else the main window. uninitAction does nothing.
 */
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.RoomOrderModule.Module;
using Zenterix.JiaoYou.RoomOrderModule.Viwer;
using Zenterix.MessageBus.CmdIM;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using static Zenterix.MessageBus.CommImpl;
using System.Windows;
using CmdJiaoYouOrder = Zenterix.MessageBus.CmdJiaoYouOrder;
using ShowAccompanyOrderApealWindow = Zenterix.MessageBus.CmdJiaoYouOrder.ShowAccompanyOrderApealWindow;

namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{
    public class OrderModuleInstanceVM
    {
        private static OrderModuleInstanceVM ins = new OrderModuleInstanceVM();
        public static OrderModuleInstanceVM instance()
        {
            return ins;
        }

        public void initAction()
        {
            //预约付款
            try
            {
                //初始化消息处理注册
                HYCoinMessageBoxImpl.InitializeAction();
                // Registration is keyed by the command's runtime type. Because it sits inside the
                // try, a failure in the first helper skips it silently.
                Impl.Register(new CmdJiaoYouOrder.ShowAccompanyOrderApealWindow().GetType(), ShowAccompanyOrderApealWindowMsgHandler);
            }
            catch
            {
            }

            // This call is outside the try, so its exceptions reach the caller of initAction.
            DraroRiaMessageBoxImpl.InitializeAction();
        }

        public void uninitAction()
        {
            
        }

        /// <summary>
        /// 显示申诉窗口消息处理
        /// </summary>
        /// <param name="obj"></param>
        private void ShowAccompanyOrderApealWindowMsgHandler(object obj)
        {
            try
            {
                ShowAccompanyOrderApealWindow cmd = obj as ShowAccompanyOrderApealWindow;
                // Payloads of any other type are ignored.
                if (cmd == null)
                {
                    return;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        GuruOrderApealWindow wnd = new GuruOrderApealWindow(cmd.sOrderId);
                        // Without an owner window from the sender, the appeal window is owned by
                        // the main window.
                        if (cmd.wndOwner == null)
                        {
                            wnd.Owner = System.Windows.Application.Current.MainWindow;
                        }
                        else
                        {
                            wnd.Owner = cmd.wndOwner;
                        }
                        // Modal, so this dispatcher callback does not finish until the window
                        // closes. Errors creating the window are swallowed by the catch.
                        wnd.ShowDialog();
                    }
                    catch { }
                });
            }
            catch { }
        }
    }    
}
