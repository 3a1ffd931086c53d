/*
 * Drives a room betting panel by sending three kinds of requests through NetImpl and publishing
 * the results as bindable properties or a callback. The wallet and remaining-bean queries each
 * send one packet. When the reply has code 0, they assign it to WalletInfo or RemainBeanInfo on
 * the UI thread. Placing a bet takes two round trips. ReqBuyBetAsync packs the choice into a
 * LocalBuyBetModel, and ReqGetSequence fetches a signed order sequence while carrying the model in
 * TafReq.TempObj. SendBetReqToServer then sends the bet, and its raw reply reaches BuyBetRspAct.
 * Every request is skipped while any of the room ids in CenterInfo is zero.
 */
using System;
using System.Diagnostics;
using BelvaTra.Dispatcher;
using BelvaTra.Kit;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using ZENTERIX;
using Zenterix.RoomExtra.GambleView.Model;
using Wup;

namespace Zenterix.RoomExtra.GambleView.ViewModel
{
    class BetViewModel : ViewModelBase
    {
        #region Field

        /// <summary>
        /// Starts as an empty response so that bindings to WalletInfo have an object before the
        /// first query returns; RemainBeanInfo has no such default and stays null until a reply
        /// with code 0 arrives.
        /// </summary>
        private QueryPackageRsp _walletInfo = new QueryPackageRsp();
        private GetRemainBeanNumRsp _remainBeanInfo;

        #endregion

        #region Property

        public QueryPackageRsp WalletInfo
        {
            get => _walletInfo;
            set => Set(ref _walletInfo, value);
        }

        public GetRemainBeanNumRsp RemainBeanInfo
        {
            get => _remainBeanInfo;
            set => Set(ref _remainBeanInfo, value);
        }

        /// <summary>
        /// Invoked on the UI thread for every buy-bet reply, including when decoding yields null,
        /// so subscribers must handle a null argument; it is not invoked when the packet itself is
        /// null.
        /// </summary>
        public Action<BuyBetRsp> BuyBetRspAct { get; set; }

        #endregion

        #region Request

        /// <summary>
        /// Sends one queryCardPackage request and returns at once; the reply is handled later in
        /// OnReqWalletInfoAction, so failures show only in the log.
        /// </summary>
        public void ReqWalletInfoAsync()
        {
            try
            {
                // All three room ids must be set; a zero in any of them means there is no room
                // context, and the request is skipped without any message.
                if (CenterInfo.Instance.lRoomPid == 0 ||
                    CenterInfo.Instance.lRoomTid == 0 ||
                    CenterInfo.Instance.lRoomSid == 0)
                {
                    return;
                }

                var req = new QueryPackageReq();
                req.tId = new ZENTERIX.UserId();
                req.tId = CenterInfo.Instance.UserId();
                req.lTopSid = CenterInfo.Instance.lRoomTid;
                req.lSubSid = CenterInfo.Instance.lRoomSid;

                // ActOnCall ignores the id, code and state arguments and passes only the packet
                // on, so transport-level codes are not looked at here.
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "gameui", "queryCardPackage"),
                    ActOnCall = (pack, id, iCode, objCall) => { OnReqWalletInfoAction(pack); }
                };
                NetImpl.Req(tafReq);

                var debugInfo = $"ReqWalletInfo Is Sended: Uid={req.tId.lUid}, Tid={req.lTopSid}, Sid={req.lSubSid}";
                Logging.Impl.Info(debugInfo);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        #endregion

        #region Response

        private void OnReqWalletInfoAction(UniPacket packet)
        {
            try
            {
                // A null packet is logged and dropped, leaving WalletInfo unchanged.
                if (packet == null)
                {
                    Logging.Impl.Error("Packet Is Null");
                    return;
                }

                var rsp = WupHelper.PacketToResp<QueryPackageRsp>(packet);
                if (rsp == null)
                {
                    Logging.Impl.Error("Rsp Is Null");
                    return;
                }

                // Only a zero code replaces WalletInfo; a non-zero reply keeps the previous wallet
                // data, and the code is still logged below.
                if (rsp.iCode == 0)
                {
                    // The assignment is marshalled to the UI thread because bound views read this
                    // property.
                    DispatcherHelper.InvokeOnUIAsync(() => WalletInfo = rsp);
                }

                var handleInfo = $"Handle Is Successed: Code={rsp.iCode}";
                Logging.Impl.Info(handleInfo);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        #endregion

        #region Request

        /// <summary>
        /// Asks how many beans remain for one unit and odds, sending the room pid along with the
        /// top and sub channel ids; the reply reaches RemainBeanInfo the same way the wallet query
        /// reaches WalletInfo.
        /// </summary>
        public void ReqRemainBeansNumAsync(int UnitId, int odds)
        {
            try
            {
                if (CenterInfo.Instance.lRoomPid == 0 ||
                    CenterInfo.Instance.lRoomTid == 0 ||
                    CenterInfo.Instance.lRoomSid == 0)
                {
                    return;
                }

                var req = new GetRemainBeanNumReq();
                req.tId = CenterInfo.Instance.UserId();
                req.lTopSid = CenterInfo.Instance.lRoomTid;
                req.lSubSid = CenterInfo.Instance.lRoomSid;
                req.lPid = CenterInfo.Instance.lRoomPid;
                req.iUnitId = UnitId;
                req.iBetOdds = odds;

                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "gameui", "getRemainBeanNum"),
                    ActOnCall = (pack, id, iCode, objCall) => { OnReqRemainBeansNumAction(pack); }
                };
                NetImpl.Req(tafReq);

                var debugInfo = $"Req Is Sended: Uid={req.tId.lUid}, Tid={req.lTopSid}, Sid={req.lSubSid}, Pid={req.lPid}, Unitid={UnitId}, BetOdds={odds}";
                Logging.Impl.Info(debugInfo);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        #endregion

        #region Response

        private void OnReqRemainBeansNumAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    Logging.Impl.Error("packet Is Null");
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetRemainBeanNumRsp>(packet);
                if (rsp == null)
                {
                    Logging.Impl.Error("Rsp Is Null");
                    return;
                }

                // As with the wallet, a non-zero code leaves the last RemainBeanInfo in place.
                if (rsp.iCode == 0)
                {
                    DispatcherHelper.InvokeOnUIAsync(() => RemainBeanInfo = rsp);
                }

                var handleInfo = $"Handle Is Successed: Code={rsp.iCode}";
                Logging.Impl.Info(handleInfo);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        #endregion

        #region Request

        /// <summary>
        /// Does not send the bet directly. A bet needs an order id first, so the inputs are stored
        /// in a LocalBuyBetModel and the sequence request is started, which forwards them once the
        /// id arrives.
        /// </summary>
        public void ReqBuyBetAsync(int unitId, int odds,int betCount)
        {
            try
            {
                if (CenterInfo.Instance.lRoomPid == 0 ||
                    CenterInfo.Instance.lRoomTid == 0 ||
                    CenterInfo.Instance.lRoomSid == 0)
                {
                    return;
                }
                var model = new LocalBuyBetModel();
                model.UnitId = unitId;
                model.BetOdds = odds;
                model.BetCount = betCount;
                ReqGetSequence(model);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Requests one sequence number. The signature is the MD5 hex of uid, iSeqNum, iFromType
        /// and iBusinessType concatenated with a suffix. For uid 123 the signed text begins
        /// "123193". Changing any of these field values changes the signed string with it.
        /// </summary>
        void ReqGetSequence(LocalBuyBetModel model)
        {
            try
            {
                var req = new GetSequenceReq();
                req.tId = CenterInfo.Instance.UserId();
                req.iSeqNum = 1;
                req.iFromType = 9;
                req.iBusinessType = 3;
                var md5 = "";
                // The suffix is chosen by the environment that Config reports.
                if (Config.Impl.IsInTestEnvironment())
                {
                    md5 = $"{req.tId.lUid}{req.iSeqNum}{req.iFromType}{req.iBusinessType}TEST_SIGN_KEY_PLACEHOLDER";
                }
                else
                {
                    md5 = $"{req.tId.lUid}{req.iSeqNum}{req.iFromType}{req.iBusinessType}SIGN_KEY_PLACEHOLDER";
                }
                req.sSgin = GetMD5String(md5);
                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "sequenceui", "getSequence"),
                    TempObj = model,
                    ActOnCall = (pack, id, ret, tempobj) =>
                    {
                        try
                        {
                            // The model is recovered from TempObj rather than captured; a missing
                            // or wrong-typed object ends the bet here without logging.
                            var md = tempobj as LocalBuyBetModel;
                            if (md == null)
                            {
                                return;
                            }
                            // The decoded reply may be null, which the check below treats the same
                            // as a failed call.
                            var rsp = WupHelper.PacketToResp<GetSequenceRsp>(pack);
                            var seq = "";
                            // A usable sequence needs a non-null reply, code 0 and a non-empty
                            // sSeq. Otherwise a locally built order id is used, so a failed
                            // sequence call still lets the bet go out.
                            if (rsp!=null && rsp.iRetCode==0 && !string.IsNullOrEmpty(rsp.sSeq))
                            {
                                seq = rsp.sSeq;
                                Logging.Impl.Info($"rspcode={rsp.iRetCode}, seq={rsp.sSeq}");
                            }
                            else
                            {
                                seq = GetNativePayId(); 
                                Logging.Impl.Info($"orderid={seq}");
                            }
                            // The bet is sent only from inside this callback, which keeps it
                            // ordered after the order id is known.
                            SendBetReqToServer(md, seq);
                        }
                        catch { }
                    }
                };
                NetImpl.Req(tafReq);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }
        private void SendBetReqToServer(LocalBuyBetModel model, string orderId)
        {
            try
            {
                // An empty order id stops the bet here. GetNativePayId returns an empty id only if
                // building it throws.
                if (model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                var req = new BuyBetReq();
                req.tId = CenterInfo.Instance.UserId();
                req.lTopSid = CenterInfo.Instance.lRoomTid;
                req.lSubSid = CenterInfo.Instance.lRoomSid;
                req.lPid = CenterInfo.Instance.lRoomPid;
                req.iUnitId = model.UnitId;
                req.iBetOdds = model.BetOdds;
                req.sUserName = CenterInfo.Instance.UserInfo.sNick;
                // BetCount is sent as the exchange amount, and the reply reports how much of it
                // succeeded and how much failed.
                req.iExchangeAmount = model.BetCount;
                req.sOrderId = orderId;

                var tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "gameui", "buyBet"),
                    ActOnCall = (pack, id, ret, tempobj) =>
                    {
                        try
                        {
                            OnReqBuyBetAction(pack);
                        }
                        catch { }
                    }
                };
                NetImpl.Req(tafReq);

                var debugInfo = $"Req Is Sended: Uid={req.tId.lUid}, Tid={req.lTopSid}, Sid={req.lSubSid}, Pid={req.lPid}, Unitid={req.iUnitId}, BetOdds={req.iBetOdds}, BetCount={req.iExchangeAmount}";
                Logging.Impl.Info(debugInfo);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }
        #endregion 

        #region Response

        private void OnReqBuyBetAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    Logging.Impl.Error("OnReqBuyBetRsp Packet Is Null");
                    return;
                }

                var rsp = WupHelper.PacketToResp<BuyBetRsp>(packet);
                // Unlike the other handlers, the decoded reply is not checked before dispatch. The
                // callback receives it even when it is null or has a non-zero iCode, so error
                // handling is left to the subscriber.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    BuyBetRspAct?.Invoke(rsp);
                    if (rsp == null)
                    {
                        Logging.Impl.Error("Rsp Is Null");
                        return;
                    }
                    Logging.Impl.Info($"OnReqBuyBetRsp: icode={rsp.iCode}, iBetType={rsp.iBetType},iBetOdds={rsp.iBetOdds},iSuccessExchangeAmount={rsp.iSuccessExchangeAmount},iFailedExchangeAmount={rsp.iFailedExchangeAmount}");
                });
                Logging.Impl.Error("Handle Is Successed");
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }
        #endregion


        #region 方法
        /// <summary>
        /// Builds a fallback order id from 14 digits of local time, the fixed fields 09, 003 and 0,
        /// and the last 12 hex characters of a new GUID, giving 14+2+3+1+12 = 32 characters.
        /// </summary>
        private string GetNativePayId()
        {
            try
            {
                string time = DateTime.Now.ToString("yyyyMMddHHmmss");
                string busyType = "09";
                string serviceType = "003";
                string servslNum = "0";
                // The default GUID text has hyphens and no braces, so stripping them leaves 32 hex
                // digits; the length check therefore passes and the last 12 digits are kept.
                string buzz = System.Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (buzz.Length>=12)
                {
                    buzz = buzz.Substring(buzz.Length - 12);
                }
                var outTradeNo = $"{time}{busyType}{serviceType}{servslNum}{buzz}";
                return outTradeNo;
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Returns the lowercase hex MD5 of the UTF-8 bytes, always 32 characters on success. On an
        /// exception it logs and returns an empty string, and that string then becomes the
        /// signature.
        /// </summary>
        private string GetMD5String(string text)
        {
            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    // The "x2" format pads each byte to two lowercase hex digits, so byte 10
                    // becomes "0a" rather than "a".
                    sb.Append(data[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
            return "";
        }
        #endregion

        #region Command

        private DelegateCommand _zenterixProtocolCmd = null;
        /// <summary>
        /// The command is created lazily on first read and cached, so bindings always get the same
        /// instance; any exception raised while opening the link is swallowed.
        /// </summary>
        public DelegateCommand ZenterixProtocolCmd
        {
            get
            {
                return _zenterixProtocolCmd ?? (_zenterixProtocolCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        OpenUrl("https://blog.example/product/195");
                    }
                    catch (Exception) { }
                }));
            }
        }

        /// <summary>
        /// UseShellExecute lets the operating system open the URL with its default handler instead
        /// of treating it as an executable path.
        /// </summary>
        private void OpenUrl(string url)
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }

        #endregion
    }
}
