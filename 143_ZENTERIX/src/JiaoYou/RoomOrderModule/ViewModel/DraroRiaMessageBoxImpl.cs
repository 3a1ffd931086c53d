/*
 * Registers a message-bus handler that shows a modal DraroRiaMessageBox on the UI thread for each
 * DraroRiaMessageBoxReq. It hands the yes/no result to the request's callback, and a static field
 * keeps one box open at a time.
 */
using Zenterix.JiaoYou.RoomOrderModule.Viwer;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYou;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;

namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{
    class DraroRiaMessageBoxImpl
    {
        private static DraroRiaMessageBox ZenterixMsgBox = null;

        public static void InitializeAction()
        {
            try
            {
                CommImpl.Impl.Register(typeof(DraroRiaMessageBoxReq), (object o) =>
                {
                    DraroRiaMessageBoxReq cmd = o as DraroRiaMessageBoxReq;
                    if (cmd != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            bool bRet = ShowZenterixMessageBox(cmd);
                            // Also called with false for an empty request or while a box is
                            // already open.
                            cmd.act?.Invoke(bRet);
                        });
                    }
                });

                
            }
            catch (Exception ex)
            {

            }
        }

        private static bool ShowZenterixMessageBox(DraroRiaMessageBoxReq cmd)
        {
            try
            {
                if (cmd == null || cmd.MsgText.Length == 0)
                {
                    return false;
                }
                // ShowDialog runs a nested message loop, so a request queued meanwhile finds this
                // field set and gets false. A null MsgText throws and also ends in false.
                if (ZenterixMsgBox == null)
                {
                    ZenterixMsgBox = new DraroRiaMessageBox();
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
