/*
 * Bridges coin prompts from the message bus to the UI. A handler for HYCoinMessageBoxReq shows a
 * modal HYCoinMessageBox on the UI thread and passes its result to the request's callback, with a
 * static field allowing one box at a time.
 */
using Zenterix.JiaoYou.RoomOrderModule.Viwer;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYou;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;

namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{
    class HYCoinMessageBoxImpl
    {
        private static HYCoinMessageBox ZenterixMsgBox = null;

        public static void InitializeAction()
        {
            try
            {
                CommImpl.Impl.Register(typeof(HYCoinMessageBoxReq), (object o) =>
                {
                    HYCoinMessageBoxReq cmd = o as HYCoinMessageBoxReq;
                    if (cmd != null)
                    {
                        // Off the UI thread, the work is queued and the bus caller returns without
                        // waiting; on the UI thread, it runs inline.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            bool bRet = ShowZenterixMessageBox(cmd);
                            cmd.act?.Invoke(bRet);
                        });
                    }
                });

                
            }
            catch (Exception ex)
            {

            }
        }

        private static bool ShowZenterixMessageBox(HYCoinMessageBoxReq cmd)
        {
            try
            {
                // A request with no coin text shows nothing and reports false.
                if (cmd == null || cmd.MsgCoin.Length == 0)
                {
                    return false;
                }
                if (ZenterixMsgBox == null)
                {
                    ZenterixMsgBox = new HYCoinMessageBox();
                    bool bRet = ZenterixMsgBox.ShowWndNormal(cmd);
                    ZenterixMsgBox = null;
                    return bRet;
                }
            }
            catch (Exception ex)
            {

            }
            return false;
        }

    }
}
