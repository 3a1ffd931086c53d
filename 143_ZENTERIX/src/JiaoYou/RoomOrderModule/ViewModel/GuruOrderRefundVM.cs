/*
 * View model for the refund request window of one order. SubmitCmd calls _reqCTRequestRefund with
 * refundWin, which packs the order id, the typed text and the fixed reasons into a refund request
 * and sends it. The reply callback logs the result, shows the server's description in a message
 * box when the result code is nonzero, and then closes refundWin. refundWin serves as both the
 * message-box owner and the window closed on reply, so it is expected to be set before SubmitCmd
 * runs.
 */
extern alias order;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.RoomOrderModule.Module;
using Zenterix.JiaoYou.RoomOrderModule.Viwer;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.MessageBus.CmdWin;
using static Zenterix.MessageBus.CommImpl;
using System;
using System.Collections.Generic;
using System.Windows;

using System.Web;
using ZENTERIX;
using Wup;
using CmdWin = Zenterix.MessageBus.CmdWin;
using ACCTRequestRefundReq = order::ZENTERIX.ACCTRequestRefundReq;
using ACCTRequestRefundRsp = order::ZENTERIX.ACCTRequestRefundRsp;

namespace Zenterix.JiaoYou.RoomOrderModule.ViewModel
{
    public class GuruOrderRefundVM : ViewModelBase
    {
        /// <summary>
        /// Order id, set only by the constructor and sent as sId.
        /// </summary>
        string _sId = "";
        //原理由
        public List<string> Reasons = new List<string>() { "还未履约" };
        /// <summary>
        /// Assigned from outside, then passed to the request and closed when the reply arrives.
        /// </summary>
        public GuruOrderRefundWindow refundWin = null;

        string _sTextReason = "";
        public string sTextReason
        {
            get { return _sTextReason; }
            set { base.Set("sTextReason", ref _sTextReason, value); }
        }

        public GuruOrderRefundVM(string sId)
        {
            _sId = sId;
        }
        private RelayCommand<object> _SubmitCmd;
        public RelayCommand<object> SubmitCmd
        {
            get
            {
                return _SubmitCmd ?? (_SubmitCmd = new RelayCommand<object>(obj =>
                {
                    try
                    {
                        // Exceptions while building or sending are swallowed here. Errors in the
                        // reply are handled inside the callback.
                        _reqCTRequestRefund(refundWin);
                    }
                    catch { }
                }));
            }
        }

        void _reqCTRequestRefund(Window wnd = null)
        {
            //ZENTERIX.UserId
            ACCTRequestRefundReq tReq = new ACCTRequestRefundReq();
            tReq.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
            tReq.sId = _sId;
            tReq.sOtherReason = sTextReason;
            // Reasons are joined with ";", e.g. {"x","y"} gives "x;y", and the single default
            // entry is sent unchanged.
            tReq.sReason = string.Join(";", Reasons.ToArray());


            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("老板申请退款：uid:{0}; sid:{1}", tReq.tId.lUid, tReq.sId)));
            TafReq netReq = new TafReq();
            netReq.Pack = WupHelper.MakeupPacket<ACCTRequestRefundReq>(tReq, "accompanyui", "acCTRequestRefund");

            netReq.act3 += delegate (UniPacket packet, object objExtren, int iRet)
            {
                try
                {
                    // A transport failure is only logged, and the window stays open.
                    if ((null == packet) || (0 != iRet))
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("老板申请退款,回包 iRet={0}", iRet), true));
                        return;
                    }

                    ACCTRequestRefundRsp respGet = WupHelper.PacketToResp<ACCTRequestRefundRsp>(packet);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format("老板申请退款,回包 uid={0},sid={1},iRet={2},sDes={3}",
                        tReq.tId.lUid, tReq.sId, respGet.tRet.iRet, respGet.tRet.sDes)));

                    // A business failure shows the server's description. The window is still
                    // closed below.
                    if (0 != respGet.tRet.iRet)
                    {
                        CmdWin.MessageBoxReq MsgReq = new CmdWin.MessageBoxReq();
                        MsgReq.MsgText = respGet.tRet.sDes;
                        MsgReq.CancelVisible = false;
                        // HasOwner is set true exactly when no window was passed, and pWnd carries
                        // the window otherwise.
                        MsgReq.HasOwner = (wnd == null);
                        MsgReq.pWnd = wnd;
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(MsgReq);
                    }

                    // Closing is marshalled to the UI thread because this callback comes from the
                    // network layer.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        refundWin.Close();
                    });

                }
                catch (Exception e)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }


            };
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(netReq);
        }
    }
}
