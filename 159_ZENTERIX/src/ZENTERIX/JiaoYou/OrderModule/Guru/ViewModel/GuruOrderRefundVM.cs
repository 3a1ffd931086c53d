/*
 * Sends a refund request for one order and closes the refund window when the server answers. init
 * stores the order id and the caller assigns refundWin; SubmitCmd then builds the request from
 * that id, the Reasons list and sTextReason. A transport failure only logs and keeps the window
 * open. Any decoded reply closes the window, after first showing sDes if the result code is
 * non-zero.
 */
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.JiaoYou.OrderModule.Guru.View;
using Zenterix.MsgBus;
using ZENTERIX;
using Wup;
using MessageBox = System.Windows.MessageBox;
using System;
using System.Collections.Generic;
using System.Windows;
using BelvaTra.Dispatcher;
using Zenterix.MsgBus.UPWork;
using Zenterix.JiaoYou.JiaoYouOrder.Module;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = BelvaTra.Net.TafReq;
    /// <summary>
    /// 退款申请ViewModel
    /// </summary>
    public class GuruOrderRefundVM : ViewModelBase
    {
        public static GuruOrderRefundVM Instance { get { return lazy.Value; } }
        private static readonly Lazy<GuruOrderRefundVM> lazy = new Lazy<GuruOrderRefundVM>(() => { return new GuruOrderRefundVM(); });

        string _sId;
        public GuruOrderRefundWindow refundWin;

        public GuruOrderRefundVM()
        {
        }

        /// <summary>
        /// Must run before a submit, or the request goes out with a null order id; each call
        /// overwrites the id on the shared instance.
        /// </summary>
        public void init(string sId)
        {
            _sId = sId;
        }

        /// <summary>
        /// Entries are joined with ';' into sReason, so the single default entry is sent as it is,
        /// while entries a and b would be sent as a;b.
        /// </summary>
        public List<string> Reasons = new List<string>() {"还未履约"};

        string _sTextReason = "";
        public string sTextReason { get => _sTextReason; set => Set(nameof(sTextReason), ref _sTextReason, value); }

        /// <summary>
        /// Each read of SubmitCmd builds a new command. Its action sends the request for refundWin,
        /// and any exception thrown while building or sending the request is swallowed.
        /// </summary>
        public DelegateCommand SubmitCmd => new DelegateCommand((obj) =>
        {
            try
            {
                _reqCTRequestRefund(refundWin);
            }
            catch 
            {

            }
        });

        public void uninit()
        {
            // Does nothing when no window is set or the window is already hidden.
            if (refundWin != null && refundWin.IsVisible)
            {
                refundWin.Close();
            }
        }

        private void _reqCTRequestRefund(Window wnd = null)
        {
            var req = new ACCTRequestRefundReq();
            req.tId = CenterInfo.Instance.UserId(true);
            req.sId = _sId;
            req.sOtherReason = this.sTextReason;
            req.sReason = string.Join(";", Reasons.ToArray());            
            Logging.Impl.Info($"老板申请退款：uid:{req.tId.lUid}; sid:{req.sId}");

            var netReq = new TafReq()
            {
                Pack = WupHelper.MakeupPacket<ACCTRequestRefundReq>(req, "accompanyui", "acCTRequestRefund")
            };

            netReq.ActOnCall += (packet, i, iRet, objExtren) =>
            {
                try
                {
                    // A missing packet or a non-success transport code only logs, which leaves the
                    // refund window open for another try.
                    if (packet == null || iRet != (int)TafApiResultCode.TARSSUCCESS)
                    {
                        Logging.Impl.Error($"老板申请退款,回包 iRet={iRet}");
                        return;
                    }

                    var rsp = WupHelper.PacketToResp<ACCTRequestRefundRsp>(packet);
                    Logging.Impl.Info($"老板申请退款,回包 uid={req.tId.lUid},sid={req.sId},iRet={rsp.tRet.iRet},sDes={rsp.tRet.sDes}");
                    // A non-zero business code shows sDes but does not return, so the window below
                    // closes on failure as well as on success.
                    if (rsp.tRet.iRet != 0)
                    {
                        BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption
                        {
                            MsgText = rsp.tRet.sDes,
                            CancelVisible = false,
                            HasOwner = wnd == null,
                            pWnd = wnd,
                        });
                    }


                    DispatcherHelper.InvokeOnUIAsync(delegate ()
                    {
                        // Closes whatever refundWin holds when the callback runs, marshalled to
                        // the UI thread.
                        refundWin.Close();
                    });
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception($"异常:{e.ToString()}");
                }
            };

            NetImpl.Req(netReq);
        }
    }
}
