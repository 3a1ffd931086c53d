/*
 * Drives the wallet query and bet placement for the gamble view through request and response
 * packets sent over NetImpl. A wallet query clears WalletInfo and sends a request built from the
 * shared CenterInfo user and room ids. A zero-code reply then sets WalletInfo on the UI thread. A
 * bet takes two requests: first a signed sequence request for an order id, with a locally
 * generated id as fallback, then the bet request itself, whose result code reaches BetRspAct on
 * the UI thread. Progress and errors are posted as TafLog messages through CommImpl, and most
 * failures are swallowed without notifying the caller.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Zenterix.WatchFrame.GambleView.Model;
using ZENTERIX;
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using Wup;

namespace Zenterix.WatchFrame.GambleView.ViewModel
{
    internal class OpenGambleViewModel : ViewModelBase
    {
        #region 钱包相关

        /// <summary>
        /// Cleared to null at the start of each ReqWalletInfo and filled only by a reply with iCode
        /// 0. Null therefore means no wallet is loaded yet or the last query failed.
        /// </summary>
        private QueryPackageRsp _walletInfo;
        public QueryPackageRsp WalletInfo
        {
            get
            {
                return _walletInfo;
            }
            set
            {
                // Set raises PropertyChanged only when the value differs, so clearing an already
                // null wallet sends no notification.
                Set("WalletInfo", ref _walletInfo, value);
            }
        }

        /// <summary>
        /// Receives the server iCode of each decoded bet reply on the UI thread. It is not called
        /// when the packet or response is null, so the caller gets no signal in that case.
        /// </summary>
        public Action<int> BetRspAct { get; set; }

        public void ReqWalletInfo()
        {
            try
            {
                // This check runs before the clearing step, so with no login proxy or a zero
                // presenter uid no request is sent and the previous WalletInfo stays as it was.
                if (GambleViewModel.Instance().loginProxy == null || GambleViewModel.Instance().PresenterUid == 0)
                {
                    return;
                }

                //清空之前包裹数据
                WalletInfo = null;

                //构建请求
                QueryPackageReq req = new QueryPackageReq();
                // User id and the room ids lRoomTid and lRoomSid are read from the CenterInfo
                // singleton at call time, so the query targets whichever room is current then.
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.lTopSid = global::MsgBus.CenterInfo.Instance().lRoomTid;
                req.lSubSid = global::MsgBus.CenterInfo.Instance().lRoomSid;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<QueryPackageReq>(req, "gameui", "queryCardPackage");
                // The handler is attached before NetRequest is called, so it is in place whenever
                // the reply is delivered.
                tafReq.act += new Action<UniPacket>(OnReqWalletInfoAction);
                tafReq.eReqMode = TafReq.ReqModeTag.Cache_Then_Network;
                NetImpl.Impl.NetRequest(tafReq);

                TafLog log = new TafLog(string.Format("ReqWalletInfo Is Sended: Uid={0}, Tid={1}, Sid={2}",
                req.tId.lUid, req.lTopSid, req.lSubSid), false);
                CommImpl.Impl.PostMessage(log);
            }
            catch (System.Exception x)
            {
                TafLog log = new TafLog(x.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        private void OnReqWalletInfoAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    TafLog log = new TafLog("packet is null", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }

                var rsp = WupHelper.PacketToResp<QueryPackageRsp>(packet);
                if (rsp == null)
                {
                    TafLog log = new TafLog("rsp is null", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }

                // Only a zero code updates WalletInfo; any other code leaves it at the null set by
                // ReqWalletInfo. The log below records the code for every decoded reply, whatever
                // its value.
                if (rsp.iCode == 0)
                {
                    //在UI线程更新包裹数据
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            WalletInfo = rsp;
                        }
                        catch (System.Exception) { }
                    });
                }

                TafLog log1 = new TafLog(string.Format("Handle Is Successed: Code={0}", rsp.iCode), false);
                CommImpl.Impl.PostMessage(log1);
            }
            catch (System.Exception x)
            {
                TafLog log = new TafLog(x.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        #endregion

        #region 下注相关

        /// <summary>
        /// 发起下注
        /// </summary>
        public void ReqBet(int betAmount, int betOdds, int unitId, int betType)
        {
            try
            {
                // The bet goes out in two steps: ReqGetSequence obtains an order id, then its
                // callback passes this model to SendBetReqToServer. Exceptions here are dropped,
                // so a failure reaches neither the log nor BetRspAct.
                LocalBetModel model = new LocalBetModel() { BetAmount = betAmount, BetOdds = betOdds, UnitId = unitId, BetType = betType };
                //发送序列号请求
                ReqGetSequence(model);
            }
            catch (System.Exception) { }
        }

        private void ReqGetSequence(LocalBetModel model)
        {
            try
            {
                GetSequenceReq req = new GetSequenceReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                // The values 1, 9 and 3 also feed the signed text below, so changing one changes
                // the signature. The same 9 and 3 appear zero-padded inside the fallback id from
                // GetNativePayId.
                req.iSeqNum = 1;
                req.iFromType = 9;
                req.iBusinessType = 3;
                string sign = "";
                // The signed text is uid, iSeqNum, iFromType and iBusinessType joined with no
                // separators, followed by a key chosen by IsTestEnviroment. For uid 1001 it starts
                // with 1001193.
                if (NetImpl.Impl.IsTestEnviroment())
                {
                    sign = string.Format("{0}{1}{2}{3}<TEST_SIGN_KEY>", req.tId.lUid, req.iSeqNum, req.iFromType, req.iBusinessType);
                }
                else
                {
                    sign = string.Format("{0}{1}{2}{3}<SIGN_KEY>", req.tId.lUid, req.iSeqNum, req.iFromType, req.iBusinessType);
                }

                // sSgin carries the lowercase hex MD5 of that text; GetMD5String returns an empty
                // string if hashing throws.
                req.sSgin = GetMD5String(sign);

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<GetSequenceReq>(req, "sequenceui", "getSequence");
                // The model travels in TempObj and comes back as the param argument of the act2
                // handler, which casts it back and stops if the cast yields null.
                tafReq.TempObj = model;
                tafReq.eReqMode = TafReq.ReqModeTag.Cache_Then_Network;
                tafReq.act2 += new Action<UniPacket, object>((UniPacket obj, object param)=>
                {
                    try
                    {
                        LocalBetModel localModel = param as LocalBetModel;
                        if (localModel == null)
                        {
                            return;
                        }
                        GetSequenceRsp rsp = WupHelper.PacketToResp<GetSequenceRsp>(obj);
                        string seq = "";
                        // A reply with iRetCode 0 and a non-empty sSeq supplies the order id. Any
                        // other outcome, including an undecodable packet, falls back to a local id
                        // from GetNativePayId, so the bet is still attempted.
                        if (rsp != null && rsp.iRetCode == 0 && !string.IsNullOrEmpty(rsp.sSeq))
                        {
                            seq = rsp.sSeq;

                            TafLog log = new TafLog(string.Format("rspcode={0}, seq={1}", rsp.iRetCode, rsp.sSeq), false);
                            CommImpl.Impl.PostMessage(log);
                        }
                        else
                        {
                            seq = GetNativePayId();
                            TafLog log = new TafLog(string.Format("orderid={0}", seq), false);
                            CommImpl.Impl.PostMessage(log);
                        }

                        //发送下注请求
                        SendBetReqToServer(localModel, seq);
                    }
                    catch (System.Exception) { }
                });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (System.Exception x)
            {
                TafLog log = new TafLog(x.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        private void SendBetReqToServer(LocalBetModel model, string orderId)
        {
            try
            {
                // Stops without sending or notifying when the model is missing or the order id is
                // empty, e.g. when GetNativePayId caught an exception and returned an empty
                // string.
                if (model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                BetReq req = new BetReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.lTopSid = global::MsgBus.CenterInfo.Instance().lRoomTid;
                req.lSubSid = global::MsgBus.CenterInfo.Instance().lRoomSid;
                // lPid takes the presenter uid from the shared GambleViewModel instance, and the
                // room ids come from CenterInfo as in the wallet query.
                req.lPid = GambleViewModel.Instance().PresenterUid;
                // sBankerName is whatever GetUserNick returns, which is empty unless the nickname
                // handler ran before SendMessage returned.
                req.sBankerName = GetUserNick();
                req.iBetAmount = model.BetAmount;
                req.iBetOdds = model.BetOdds;
                req.iGameUnitId = model.UnitId;
                req.iBetType = model.BetType;
                req.sOrderId = orderId;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<BetReq>(req, "gameui", "bet");
                tafReq.act += new Action<UniPacket>(OnReqBetAction);
                tafReq.eReqMode = TafReq.ReqModeTag.Cache_Then_Network;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

                TafLog log = new TafLog(string.Format("req is sended: uid={0}, tid={1}, sid={2}",
                req.tId.lUid, req.lTopSid, req.lSubSid), false);
                CommImpl.Impl.PostMessage(log);
            }
            catch (System.Exception) { }
        }

        private void OnReqBetAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    TafLog log = new TafLog("packet is null", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }

                var rsp = WupHelper.PacketToResp<BetRsp>(packet);
                if (rsp == null)
                {
                    TafLog log = new TafLog("rsp is null", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }

                // The code is forwarded through the dispatcher so BetRspAct can update bound UI
                // state. CheckBeginInvokeOnUI runs the call directly when already on the UI thread
                // and queues it otherwise.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        BetRspAct?.Invoke(rsp.iCode);
                    }
                    catch (System.Exception) { }
                });
            }
            catch (System.Exception) { }
        }
        #endregion

        #region 钱包交易流水号计算
        /**
         * 获取流水号
         * 第1-14位：当前时间 yyyyMMddHHmmss
         * 第15-16位：09
         * 第17-19位：003
         * 第20位：0
         * 第21-32位：GUID 末 12 位
         */
        private string GetNativePayId()
        {
            try
            {
                string year = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                string appcode = "09";
                string type = "003";
                string devicetype = "0";
                // The default Guid string is 32 hex digits with hyphens, so once they are stripped
                // the length check passes and only the last 12 digits are kept.
                string guidSeq = System.Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (guidSeq.Length >= 12)
                {
                    guidSeq = guidSeq.Substring(guidSeq.Length - 12);
                }

                // The result is 14+2+3+1+12 = 32 characters. DateTime.Now is local time, so two
                // ids made in the same second differ only in the GUID tail.
                string orderId = year + appcode + type + devicetype + guidSeq;
                return orderId;
            }
            catch (System.Exception)
            {
            }

            return "";
        }
        #endregion

        #region MD5计算
        private string GetMD5String(string text)
        {
            try
            {
                // MD5 yields 16 bytes; each is written as two lowercase hex digits via x2, giving
                // 32 characters, e.g. byte 10 becomes 0a.
                MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
                byte[] t = get_md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < t.Length; i++)
                {
                    sb.Append(t[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch (System.Exception x)
            {
                TafLog log = new TafLog(x.Message, true);
                CommImpl.Impl.PostMessage(log);
            }

            return "";
        }
        #endregion

        #region 获取昵称
        private string GetUserNick()
        {
            try
            {
                // The reply handler writes into this captured local, so the returned value holds
                // only what the handler wrote before SendMessage returned.
                string userNick = "";
                UserInfoReq req = new UserInfoReq();
                req.act += (obj) =>
                {
                    // A null or non-UserInfoRsp reply leaves the nickname empty instead of
                    // throwing.
                    if (obj == null)
                    {
                        return;
                    }

                    UserInfoRsp rsp = obj as UserInfoRsp;
                    if (rsp == null)
                    {
                        return;
                    }

                    userNick = rsp.UserNick;
                };

                CommImpl.Impl.SendMessage(req);
                return userNick;
            }
            catch (System.Exception) { }
            return "";
        }
        #endregion

        #region 命令定义
        private RelayCommand _zenterixProtocolCmd;
        public RelayCommand ZenterixProtocolCmd
        {
            get
            {
                // The command is created on the first read and reused after that. Running it hands
                // a fixed web address to Process.Start, and any exception is swallowed, so a
                // failed launch shows nothing.
                return _zenterixProtocolCmd ?? (_zenterixProtocolCmd = new RelayCommand(() =>
                {
                    try
                    {
                        System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo("https://portal.example/product/195");
                        System.Diagnostics.Process.Start(sInfo);
                    }
                    catch (System.Exception) { }
                }));
            }
        }
        #endregion
    }
}
