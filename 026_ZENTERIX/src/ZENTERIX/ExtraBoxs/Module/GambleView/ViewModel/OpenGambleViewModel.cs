/*
 * Requests the user's wallet and places bets. ReqWalletInfo sends a package query for the current
 * user, but only when the GambleViewModel singleton has a nonzero room id, and publishes a
 * response with code 0 to WalletInfo on the UI thread. A bet is a chain of two requests: ReqBet
 * packs its arguments, ReqGetSequence fetches an order id with an MD5-signed request or builds one
 * locally, and SendBetReqToServer sends the bet, whose decoded response reaches BetRspAct on the
 * UI thread. Errors along both paths are caught and logged, never thrown to the caller.
 */
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UI;
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using Wup;

namespace Zenterix.ExtraBoxs.Module.GambleView.ViewModel
{
    class OpenGambleViewModel : ViewModelBase
    {
        private ZENTERIX.QueryPackageRsp _walletInfo;
        /// <summary>
        /// Cleared when a query starts and replaced only by a response with code 0, so after a
        /// failed or pending query it stays null.
        /// </summary>
        public ZENTERIX.QueryPackageRsp WalletInfo
        {
            get { return _walletInfo; }
            set
            {
                Set(() => WalletInfo, ref _walletInfo, value);
            }
        }

        /// <summary>
        /// Invoked on the UI thread with each decoded bet response whatever its code, so the caller
        /// must check for success itself.
        /// </summary>
        public Action<ZENTERIX.BetRsp> BetRspAct { get; set; }

        public void ReqWalletInfo()
        {
            try
            {
                // Without a room id, no query is sent and WalletInfo keeps its current value.
                if (GambleViewModel.Instance.lRoomPid == 0)
                {
                    return;
                }

                // Clearing first drops stale wallet data while the new request is in flight.
                WalletInfo = null;

                ZENTERIX.QueryPackageReq req = new ZENTERIX.QueryPackageReq();
                req.tId = FXService.Instance.UserId(false);

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "gameui", "queryCardPackage");
                // The reply arrives through this callback, and the handler marshals to the UI
                // thread before touching WalletInfo.
                tafReq.OnCallRsp = (objRsp) =>
                {
                    OnReqWalletInfoAction(objRsp.rspPack);
                };

                NetService.Instance.Req(tafReq);
                var log = $"ReqWalletInfo Is Sended: Uid={req.tId.lUid}, Tid={req.lTopSid}, Sid={req.lSubSid}";
                LogUtils.Log("ExtraBoxs.GambleView", log);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        private void OnReqWalletInfoAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "packet is null");
                    return;
                }

                ZENTERIX.QueryPackageRsp rsp = WupHelper.PacketToResp<ZENTERIX.QueryPackageRsp>(packet);
                if (rsp == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "rsp is null");
                    return;
                }

                // Any other code is only logged below and leaves WalletInfo as it was, normally
                // null from the clear in ReqWalletInfo.
                if (rsp.iCode == 0)
                {
                    //UI
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            WalletInfo = rsp;
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
                        }
                    });
                }

                LogUtils.Log("ExtraBoxs.GambleView", $"Handle Is Successed: Code={rsp.iCode}");
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        /// <summary>
        /// 下注：unitId为队伍id，表示押对方
        /// </summary>
        public void ReqBet(int betAmount, int betOdds, int unitId, int betType)
        {
            try
            {
                // Bundling the arguments lets them travel in the request context to the sequence
                // callback.
                Model.LocalBetModel model = new Model.LocalBetModel();
                model.BetAmount = betAmount;
                model.BetOdds = betOdds;
                model.UnitId = unitId;
                model.BetType = betType;

                //获取异步订单id
                ReqGetSequence(model);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        /// <summary>
        /// Asks the sequence service for one order id, then hands the bet to SendBetReqToServer
        /// with either the returned id or one made by GetNativePayId, unless the context is lost or
        /// an exception occurs.
        /// </summary>
        private void ReqGetSequence(Model.LocalBetModel model)
        {
            try
            {
                ZENTERIX.GetSequenceReq req = new ZENTERIX.GetSequenceReq();
                req.tId = FXService.Instance.UserId(false);
                //SeqNum：生成数量为 1 表示单个订单号获取
                req.iSeqNum = 1;
                req.iFromType = 9;
                req.iBusinessType = 3;//业务类型：1：充值，3 竞猜下注

                //sgin=md5（uid+seqNum+fromType+businessType+密钥）
                string tempText = "";

                // The appended key is picked by bDevEnv, one for development and one for
                // production. The fields are joined with no separators, so verification needs the
                // same values joined in the same order.
                if (FXService.Instance.bDevEnv)
                {
                    tempText = $"{req.tId.lUid}{req.iSeqNum}{req.iFromType}{req.iBusinessType}YOUR_DEV_SIGN_KEY";
                }
                else
                {
                    tempText = $"{req.tId.lUid}{req.iSeqNum}{req.iFromType}{req.iBusinessType}YOUR_PROD_SIGN_KEY";
                }

                // GetMD5String yields 32 lowercase hex characters, or an empty string if hashing
                // throws, in which case the request is sent with an empty signature.
                req.sSgin = GetMD5String(tempText);

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetSequenceReq>(req, "sequenceui", "getSequence");
                // The bet arguments travel as the request context and are read back from objRsp in
                // the callback.
                tafReq.reqContext = model;
                tafReq.OnCallRsp += (objRsp) =>
                {
                    try
                    {
                        Model.LocalBetModel localModel = objRsp.reqContext as Model.LocalBetModel;
                        // A missing context drops the bet silently; nothing is logged.
                        if (localModel == null)
                        {
                            return;
                        }

                        ZENTERIX.GetSequenceRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetSequenceRsp>(objRsp.rspPack);
                        string orderId = "";
                        // The server id is used only if the response decodes, the code is 0 and
                        // the sequence is non-empty; any other outcome switches to a local id so
                        // the bet still goes out.
                        if (rsp != null && rsp.iRetCode == 0 && !string.IsNullOrEmpty(rsp.sSeq))
                        {
                            //成功返回
                            orderId = rsp.sSeq;

                            LogUtils.Log("ExtraBoxs.GambleView", $"rspcode={rsp.iRetCode}, seq={rsp.sSeq}");
                        }
                        else
                        {
                            //生成订单id
                            orderId = GetNativePayId();

                            LogUtils.Log("ExtraBoxs.GambleView", $"orderid={orderId}");
                        }

                        // Issued from inside the sequence callback, so the bet request starts on
                        // the thread that delivered that reply.
                        SendBetReqToServer(localModel, orderId);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
                    }
                };

                NetService.Instance.Req(tafReq);

            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        private void SendBetReqToServer(Model.LocalBetModel model, string orderId)
        {
            try
            {
                // GetNativePayId returns an empty string on failure, which stops the bet here
                // without any log.
                if (model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                ZENTERIX.BetReq req = new ZENTERIX.BetReq();
                req.tId = FXService.Instance.UserId(false);
                // The room id is read at send time, after the sequence round trip, not when ReqBet
                // was called.
                req.lPid = GambleViewModel.Instance.lRoomPid;
                req.sBankerName = GetUserNick();
                req.iBetAmount = model.BetAmount;
                req.iBetOdds = model.BetOdds;
                req.iGameUnitId = model.UnitId;
                req.iBetType = model.BetType;
                req.sOrderId = orderId;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.BetReq>(req, "gameui", "bet");
                tafReq.OnCallRsp += (objRsp) =>
                {
                    OnReqBetAction(objRsp.rspPack);
                };

                NetService.Instance.Req(tafReq);

                var log = $"req is sended: uid={req.tId.lUid}, tid={req.lTopSid}, sid={req.lSubSid}";
                LogUtils.Log("ExtraBoxs.GambleView", log);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        private void OnReqBetAction(UniPacket packet)
        {
            try
            {
                // A null packet or an undecodable response is logged and BetRspAct is never
                // called, so the caller gets no signal in these cases.
                if (packet == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "packet is null");
                    return;
                }

                ZENTERIX.BetRsp rsp = WupHelper.PacketToResp<ZENTERIX.BetRsp>(packet);
                if (rsp == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "rsp is null");
                    return;
                }

                //UI
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        BetRspAct?.Invoke(rsp);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
                    }
                }
                );
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        /// <summary>
        /// Builds a local order id from the local time to the second (14 digits), three fixed
        /// segments of 2, 3 and 1 characters, and the last 12 hex digits of a new GUID, 32
        /// characters in all.
        /// </summary>
        private string GetNativePayId()
        {
            try
            {
                string orderid = "";

                string t = DateTime.Now.ToString("yyyyMMddHHmmss");
                string h = "09";
                string p = "003";
                string l = "0";
                // The default GUID format has hyphens but no braces, so 32 hex digits remain and
                // the length check always passes.
                string c = Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (c.Length >= 12)
                {
                    c = c.Substring(c.Length - 12); //取后12位
                }

                orderid = $"{t}{h}{p}{l}{c}";

                return orderid;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

            return "";
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text with MD5 and writes each of the 16 bytes as two
        /// lowercase hex digits, giving 32 characters; any exception gives an empty string.
        /// </summary>
        private string GetMD5String(string text)
        {
            try
            {
                var md5 = new MD5CryptoServiceProvider();
                var bytes = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));

                StringBuilder builder = new StringBuilder();
                for (var i = 0; i < bytes.Length; i++)
                {
                    builder.Append(bytes[i].ToString("x2"));
                }

                return builder.ToString();
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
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
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

            return "";
        }

        private DelegateCommand _zenterixProtocolCmd;
        public DelegateCommand ZenterixProtocolCmd
        {
            get
            {
                // Built on first read and cached, so every binding gets the same command instance.
                return _zenterixProtocolCmd ?? (_zenterixProtocolCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        var url = "https://blog.example/product/195";
                        // UseShellExecute must be true for a link to open in the system's default
                        // handler; on .NET Core and later it defaults to false, and starting a
                        // link would then throw.
                        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
                    }
                }));
            }
        }  

    }
}
