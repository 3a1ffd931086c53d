/*
 * Backs bet placing: it loads the user's wallet into WalletInfo and sends bets, reporting each
 * bet's result code through BetRspAct. A bet takes two round trips. ReqBet packs the arguments,
 * and ReqGetSequence asks for a signed order sequence. That request's callback picks an order id
 * and calls SendBetReqToServer, whose response reaches OnReqBetAction. Room and user ids are read
 * from the shared CenterInfo instance at send time. Callbacks switch to the UI thread through
 * DispatcherHelper before setting bindable state or invoking BetRspAct.
 */
using Zenterix.RoomExtra.GambleView.Model;
using BelvaTra.Dispatcher;
using BelvaTra.NetServer;
using BelvaTra.UILibrary.Helper;
using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Wup;
using Config = BelvaTra.Kit.Config;
using Logging = BelvaTra.Log.Logging;

namespace Zenterix.RoomExtra.GambleView.ViewModel
{
    internal class OpenGambleViewModel : ViewModelBase
    {
        /// <summary>
        /// 钱包信息
        /// </summary>
        private ZENTERIX.QueryPackageRsp _walletInfo;

        /// <summary>
        /// Set to null at the start of every wallet request and filled again only by a response
        /// with code 0, so a binding sees null while a request is pending or after it fails.
        /// </summary>
        public ZENTERIX.QueryPackageRsp WalletInfo
        {
            get { return _walletInfo; }
            set
            {
                Set<ZENTERIX.QueryPackageRsp>("WalletInfo", ref _walletInfo, value);
            }
        }

        /// <summary>
        /// Invoked on the UI thread with the bet response's iCode, once for each response that
        /// decodes. It is not invoked when the packet or the response is null, or when an earlier
        /// step fails.
        /// </summary>
        public Action<int> BetRspAct { get; set; }

        #region 网络协议


        public void ReqWalletInfo()
        {
            try
            {
                // All three room ids must be nonzero. If any is 0, the request is skipped and
                // WalletInfo keeps its old value. lRoomPid is checked here but is not sent.
                if (Zenterix.MsgBus.CenterInfo.Instance.lRoomPid == 0 ||
                    Zenterix.MsgBus.CenterInfo.Instance.lRoomTid == 0 ||
                    Zenterix.MsgBus.CenterInfo.Instance.lRoomSid == 0)
                {
                    return;
                }

                WalletInfo = null;
                ZENTERIX.QueryPackageReq req = new ZENTERIX.QueryPackageReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.lTopSid = Zenterix.MsgBus.CenterInfo.Instance.lRoomTid;
                req.lSubSid = Zenterix.MsgBus.CenterInfo.Instance.lRoomSid;
                BelvaTra.Net.NetImpl.Req(new BelvaTra.Net.TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.QueryPackageReq>(req, "gameui", "queryCardPackage"),
                    ActOnCall = (UniPacket pack, int id, int iCode, object objCall) =>
                    {
                        OnReqWalletInfoAction(pack);
                    }
                });

                var showLog = $"ReqWalletInfo Is Sended: Uid={req.tId.lUid}, Tid={req.lTopSid}, Sid={req.lSubSid}";
                Logging.Impl.Info(showLog);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        private void OnReqWalletInfoAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    Logging.Impl.Error("packet is null");
                    return;
                }

                ZENTERIX.QueryPackageRsp rsp = WupHelper.PacketToResp<ZENTERIX.QueryPackageRsp>(packet);

                if (rsp == null)
                {
                    Logging.Impl.Error("rsp is null");
                    return;
                }

                // Only code 0 is stored; other codes are just logged below. The assignment is
                // marshalled to the UI thread because WalletInfo raises change notification for
                // bindings.
                if (rsp.iCode == 0)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            WalletInfo = rsp;
                        }
                        catch (Exception ex)
                        {
                        }
                    });
                }

                var showLog = string.Format("Handle Is Successed: Code={0}", rsp.iCode);
                Logging.Impl.Info(showLog);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        /// <summary>
        /// Packs the arguments and starts the sequence request. The bet itself is sent from that
        /// request's callback, and its outcome arrives later through BetRspAct.
        /// </summary>
        public void ReqBet(int betAmount, int betOdds, int unitId, int betType)
        {
            try
            {
                LocalBetModel model = new LocalBetModel
                {
                    BetAmount = betAmount,
                    BetOdds = betOdds,
                    UnitId = unitId,
                    BetType = betType
                };

                ReqGetSequence(model);
            }
            catch(Exception ex)
            {

            }
        }

        private void ReqGetSequence(LocalBetModel model)
        {
            try
            {
                GetSequenceReq reqBody = new GetSequenceReq();
                reqBody.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                // These four values and the uid are the inputs to the signature, so changing any
                // of them changes sSgin.
                reqBody.iSeqNum = 1;
                reqBody.iFromType = 9;
                reqBody.iBusinessType = 3;

                string strSign = "";
                // The signed text is the uid, sequence count, from-type and business type joined
                // with no separator, followed by a fixed suffix that differs between the test and
                // production environments. sSgin is the MD5 hex of that text.
                if (Config.Impl.IsInTestEnvironment())
                {
                    strSign = $"{reqBody.tId.lUid}{reqBody.iSeqNum}{reqBody.iFromType}{reqBody.iBusinessType}TEST_SIGN_SALT_PLACEHOLDER";
                }
                else
                {
                    strSign = $"{reqBody.tId.lUid}{reqBody.iSeqNum}{reqBody.iFromType}{reqBody.iBusinessType}SIGN_SALT_PLACEHOLDER";
                }
                reqBody.sSgin = GetMD5String(strSign);

                // The bet model travels as TempObj and comes back as the callback's last argument,
                // so no pending bet is kept in fields and several bets can be in flight at once.
                var tafReq = new BelvaTra.Net.TafReq
                {
                    Pack = WupHelper.MakeupPacket<GetSequenceReq>(reqBody, "sequenceui", "getSequence"),
                    TempObj = model
                };

                tafReq.ActOnCall += (UniPacket pack, int id, int ret, object tempobj) =>
                {
                    try
                    {
                        LocalBetModel data = tempobj as LocalBetModel;
                        if (data == null)
                        {
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<GetSequenceRsp>(pack);
                        string orderId = "";
                        // The server sequence is used only when the response decodes, its code is
                        // 0 and the sequence is non-empty. In every other case a locally generated
                        // id is used, so the bet is still sent.
                        if (rsp != null && rsp.iRetCode == 0 && !string.IsNullOrEmpty(rsp.sSeq))
                        {
                            orderId = rsp.sSeq;
                            Logging.Impl.Info($"rspcode={rsp.iRetCode}, seq={rsp.sSeq}");
                        }
                        else
                        {
                            orderId = GetNativePayId();
                            Logging.Impl.Info($"orderid={orderId}");
                        }

                        // This runs inside the network callback and ends in an empty catch, so a
                        // failure anywhere in this chain leaves no log entry and no BetRspAct
                        // call.
                        SendBetReqToServer(data, orderId);
                    }
                    catch
                    {

                    }
                };

                BelvaTra.Net.NetImpl.Req(tafReq);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        private void SendBetReqToServer(LocalBetModel model, string orderId)
        {
            try
            {
                // An empty order id, which GetNativePayId returns if it throws, stops the bet
                // here, and BetRspAct is never called.
                if(model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                ZENTERIX.BetReq req = new ZENTERIX.BetReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.lTopSid = Zenterix.MsgBus.CenterInfo.Instance.lRoomTid;
                req.lSubSid = Zenterix.MsgBus.CenterInfo.Instance.lRoomSid;
                req.lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                req.sBankerName = GetUserNick();
                req.iBetAmount = model.BetAmount;
                req.iBetOdds = model.BetOdds;
                req.iGameUnitId = model.UnitId;
                req.iBetType = model.BetType;
                // The amount, odds, unit and type come unchanged from ReqBet, but the room ids are
                // read from CenterInfo now rather than when ReqBet was called.
                req.sOrderId = orderId;

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq { Pack = WupHelper.MakeupPacket<ZENTERIX.BetReq>(req, "gameui", "bet") };
                tafReq.ActOnCall += (pack, id, ret, tempobj) =>
                {
                    try
                    {
                        OnReqBetAction(pack);
                    }
                    catch
                    {

                    }
                };
                BelvaTra.Net.NetImpl.Req(tafReq);

                var showLog = $"req is sended: uid={req.tId.lUid}, tid={req.lTopSid}, sid={req.lSubSid}";
                Logging.Impl.Info(showLog);
            }
            catch (Exception ex)
            {

            }
        }

        private void OnReqBetAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    Logging.Impl.Error("packet is null");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.BetRsp>(packet);
                if (rsp == null)
                {
                    Logging.Impl.Error("rsp is null");
                    return;
                }

                // Every decoded response is forwarded whatever its iCode, and interpreting the
                // code is left to the BetRspAct subscriber.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        BetRspAct?.Invoke(rsp.iCode);
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 业务逻辑

        /// <summary>
        /// Builds a 32-character id from a 14-digit local timestamp, the fixed pieces 09, 003 and
        /// 0, and the last 12 hex digits of a new GUID: 14 + 2 + 3 + 1 + 12. Guid.ToString leaves
        /// 32 hex digits once hyphens are removed, so the length check always passes.
        /// </summary>
        private string GetNativePayId()
        {
            try
            {
                string datestring = DateTime.Now.ToString("yyyyMMddHHmmss");
                string strOp = "09";
                string partnerid = "003";
                string payids = "0";
                string strHash = Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (strHash.Length >= 12)
                {
                    strHash = strHash.Substring(strHash.Length - 12);
                }
                return $"{datestring}{strOp}{partnerid}{payids}{strHash}";
            }
            catch (Exception ex)
            {

            }

            return "";
        }

        /// <summary>
        /// Returns the lowercase hex MD5 of the text's UTF-8 bytes, with each byte written as two
        /// digits through x2, 32 characters in all. On an exception it logs and returns an empty
        /// string, which then becomes the signature.
        /// </summary>
        private string GetMD5String(string text)
        {
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
            return "";
        }

        private string GetUserNick()
        {
            try
            {
                return "";
            }
            catch (Exception ex)
            {
            }
            return "";
        }
        #endregion

        BelvaTra.UILibrary.Helper.DelegateCommand _zenterixProtocolCmd;
        public BelvaTra.UILibrary.Helper.DelegateCommand ZenterixProtocolCmd
        {
            get
            {
                // The command is created on first access and cached, so every binding shares one
                // instance. Executing it opens a fixed address with the shell's default handler
                // and logs any failure.
                return _zenterixProtocolCmd ?? (_zenterixProtocolCmd = new BelvaTra.UILibrary.Helper.DelegateCommand((obj) =>
                      {
                          try
                          {
                              Process.Start(new ProcessStartInfo()
                              {
                                  FileName = "https://protocol.example/product/195",
                                  UseShellExecute = true
                              });
                          }
                          catch (Exception ex)
                          {
                              Logging.Impl.Error(ex.Message);
                          }
                      }));
            }
        }
    }

}
