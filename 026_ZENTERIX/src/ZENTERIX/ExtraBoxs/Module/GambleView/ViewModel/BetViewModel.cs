/*
 * Handles the betting panel's server traffic: querying the wallet, querying the amount still
 * available for the next round, and placing bets, each as a Wup packet sent through the BelvaTra
 * network service. Every public request returns at once, sending nothing, while
 * GambleViewModel.Instance.lRoomPid is 0. Successful replies are applied on the UI thread before
 * they touch bound properties or the BuyBetRspAct callback. Placing a bet takes two round trips:
 * ReqGetSequence asks the sequence service for an order id, and its callback passes that id, or a
 * locally built one, to SendBetReqToServer, whose reply reaches OnReqBuyBetAction. Exceptions are
 * logged and swallowed, never thrown to callers.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UI;
using Zenterix.ExtraBoxs.Module.GambleView.Model;
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using Wup;

namespace Zenterix.ExtraBoxs.Module.GambleView.ViewModel
{
    class BetViewModel : ViewModelBase
    {
        public BetViewModel() : base()
        { }

        #region
        /// <summary>
        /// Starts as an empty instance, so WalletInfo is never null before the first reply;
        /// _remainBeanInfo stays null until a reply with code 0 arrives.
        /// </summary>
        private QueryPackageRsp _walletInfo = new QueryPackageRsp();
        private GetRemainBeanNumRsp _remainBeanInfo;
        #endregion 

        #region 

        public QueryPackageRsp WalletInfo
        {
            set => Set(nameof(WalletInfo), ref _walletInfo, value);
            get => _walletInfo;
        }

        public GetRemainBeanNumRsp RemainBeanInfo
        {
            set => Set(nameof(RemainBeanInfo), ref _remainBeanInfo, value);
            get => _remainBeanInfo;
        }

        /// <summary>
        /// 购买竞猜或转账消息回调函数
        /// </summary>
        public Action<BuyBetRsp> BuyBetRspAct { get; set; }
        #endregion 

        #region 获取钱包信息

        /// <summary>
        /// 获取小心心或银豆钱包信息
        /// </summary>
        public void ReqWalletInfoAsync()
        {
            try
            {
                // With no room pid the method returns silently, so no reply and no property change
                // follow.
                if (GambleViewModel.Instance.lRoomPid == 0)
                {
                    return;
                }

                QueryPackageReq req = new QueryPackageReq();
                req.tId = new UserId();
                // The user id from FXService replaces the freshly built UserId.
                req.tId = FXService.Instance.UserId(false);

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "gameui", "queryCardPackage");
                // The reply arrives later through this callback, so the method returns before
                // WalletInfo changes.
                tafReq.OnCallRsp = new Action<TafRsp>(
                    (TafRsp objRsp) =>
                    {
                        OnReqWalletInfoAction(objRsp.rspPack);
                    }
                );

                BelvaTra.Net.NetService.Instance.Req(tafReq);

                string info = string.Format("ReqWalletInfo Is Sended: Uid={0}, Tid={1}, Sid={2}"
                    , req.tId.lUid, req.lTopSid, req.lSubSid);
                LogUtils.Log("ExtraBoxs.GambleView", info, 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
        }

        /// <summary>
        /// 获取小心心或银豆钱包信息回调处理
        /// </summary>
        /// <param name="packet"> 异步响应信息 </param>
        private void OnReqWalletInfoAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "Packet Is Null", 2);
                    return;
                }

                var rsp = WupHelper.PacketToResp<QueryPackageRsp>(packet);
                if (rsp == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "Rsp Is Null", 2);
                    return;
                }

                // Only code 0 replaces WalletInfo, on the UI thread. Any other code keeps the
                // previous value and is only logged below.
                if (rsp.iCode == 0)
                {
                    // NO ERROR
                    Helper.InvokeOnUIAsync(() =>
                    {
                        WalletInfo = rsp;
                    }
                    );
                }
                // Logged for every decoded reply, whatever its code.
                LogUtils.Log("ExtraBoxs.GambleView", string.Format("Handle Is Successed: Code={0}", rsp.iCode), 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
        }
        #endregion 

        #region 获取竞猜下一轮可用金额

        /// <param name="UnitId"> 竞猜项 </param>
        /// <param name="odds"> 1倍 2倍 10倍 20倍 竞猜数量类型 </param>
        public void ReqRemainBeansNumAsync(int UnitId,int odds)
        {
            try
            {
                if (GambleViewModel.Instance.lRoomPid == 0)
                {
                    return;
                }

                GetRemainBeanNumReq req = new GetRemainBeanNumReq();
                req.tId = FXService.Instance.UserId(false);

                // Room pid, bet item and odds tell the server which remaining amount to report.
                req.lPid = GambleViewModel.Instance.lRoomPid;
                req.iUnitId = UnitId;
                req.iBetOdds = odds;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "gameui", "getRemainBeanNum");
                tafReq.OnCallRsp = new Action<TafRsp>(
                    (TafRsp objRsp) =>
                    {
                        OnReqRemainBeansNumAction(objRsp.rspPack);
                    }
                );

                BelvaTra.Net.NetService.Instance.Req(tafReq);

                
                string info = string.Format("Req Is Sended: Uid={0}, Tid={1}, Sid={2}, Pid={3}, Unitid={4}, BetOdds={5}"
                    , req.tId.lUid, req.lTopSid, req.lSubSid, req.lPid, UnitId,odds);
                LogUtils.Log("ExtraBoxs.GambleView", info, 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
        }

        private void OnReqRemainBeansNumAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "packet Is Null", 2);
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetRemainBeanNumRsp>(packet);
                if (rsp == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "Rsp Is Null", 2);
                    return;
                }

                // As with the wallet reply, a nonzero code leaves RemainBeanInfo unchanged.
                if (rsp.iCode == 0)
                {
                    // NO ERROR
                    Helper.InvokeOnUIAsync(() =>
                    {
                        RemainBeanInfo = rsp;
                    }
                    );
                }
                LogUtils.Log("ExtraBoxs.GambleView", string.Format("Handle Is Successed: Code={0}", rsp.iCode), 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
        }

        #endregion 

        #region 发起竞猜

        public void ReqBuyBetAsync(int unitId, int odds, int betCount)
        {
            try
            {
                if (GambleViewModel.Instance.lRoomPid == 0)
                {
                    return;
                }

                // Holds the bet choice until an order id is known; it travels through the sequence
                // request as context.
                LocalBuyBetModel m = new LocalBuyBetModel()
                {
                    UnitId = unitId,
                    BetOdds = odds,
                    BetCount = betCount
                };

                // No bet is sent yet; ReqGetSequence obtains an order id first and sends the bet
                // from its callback.
                ReqGetSequence(m);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
        }

        private void ReqGetSequence(LocalBuyBetModel model)
        {
            try
            {
                GetSequenceReq req = new GetSequenceReq();
                req.tId = FXService.Instance.UserId(false);
                // These fixed values are both sent and concatenated into the signed text, so
                // changing one without the other breaks the signature.
                req.iSeqNum = 1;
                req.iFromType = 9;
                req.iBusinessType = 3;
                string text = "";
                // bDevEnv picks which constant suffix ends the signed text.
                if (FXService.Instance.bDevEnv)
                {
                    text = $"{req.tId.lUid}{req.iSeqNum}{req.iFromType}{req.iBusinessType}DEV_SIGN_SALT_PLACEHOLDER";
                }
                else
                {
                    text = $"{req.tId.lUid}{req.iSeqNum}{req.iFromType}{req.iBusinessType}PROD_SIGN_SALT_PLACEHOLDER";
                }
                // The signature is the MD5 hex of uid, seq count, from type and business type,
                // then the suffix; for uid 1001 the text starts with "1001193".
                req.sSgin = GetMD5String(text);
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "sequenceui", "getSequence");
                // Carrying the model as reqContext lets the callback recover this bet's values
                // without shared fields, so overlapping bets keep their own data.
                tafReq.reqContext = model;
                tafReq.OnCallRsp = (Action<TafRsp>)Delegate.Combine(tafReq.OnCallRsp, new Action<TafRsp>(
                    (TafRsp objRsp) =>
                    {
                        try
                        {
                            // Without the context the bet is dropped silently: no buyBet request
                            // is sent and BuyBetRspAct never fires.
                            LocalBuyBetModel model2 = objRsp.reqContext as LocalBuyBetModel;
                            if (model2 == null)
                            {
                                return;
                            }
                            GetSequenceRsp getSequenceRsp = WupHelper.PacketToResp<GetSequenceRsp>(objRsp.rspPack);
                            string text3 = "";
                            // The server's sequence is used only when the reply decodes, has code
                            // 0 and a non-empty sSeq. Every other case falls back to a locally
                            // built id.
                            if (getSequenceRsp != null && getSequenceRsp.iRetCode == 0 && !string.IsNullOrEmpty(getSequenceRsp.sSeq))
                            {

                                text3 = getSequenceRsp.sSeq;

                                LogUtils.Log("ExtraBoxs.GambleView", string.Format("rspcode={0}, seq={1}", getSequenceRsp.iRetCode, getSequenceRsp.sSeq), 2);
                            }
                            else
                            {
                                text3 = GetNativePayId();
                                LogUtils.Log("ExtraBoxs.GambleView", string.Format("orderid={0}", text3), 2);
                            }
                            // Runs inside the network callback, so the buyBet request is sent from
                            // there, not from ReqBuyBetAsync.
                            SendBetReqToServer(model2, text3);
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
                        }
                    }
                ));

                BelvaTra.Net.NetService.Instance.Req(tafReq);

            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
        }

        private void SendBetReqToServer(LocalBuyBetModel model, string orderId)
        {
            try
            {
                // GetNativePayId returns an empty string when it fails; the bet then stops here,
                // and no reply or BuyBetRspAct call follows.
                if (model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                BuyBetReq req = new BuyBetReq();
                req.tId = BelvaTra.FXService.Instance.UserId(false);
                req.lPid = GambleViewModel.Instance.lRoomPid;
                req.iUnitId = model.UnitId;
                req.iBetOdds = model.BetOdds;
                // The bet count is sent as the exchange amount.
                req.iExchangeAmount = model.BetCount;
                req.sOrderId = orderId;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "gameui", "buyBet");
                tafReq.OnCallRsp = (Action<TafRsp>)Delegate.Combine(tafReq.OnCallRsp, new Action<TafRsp>(
                    (TafRsp objRsp) =>
                    {
                        OnReqBuyBetAction(objRsp.rspPack);
                    }
                ));

                BelvaTra.Net.NetService.Instance.Req(tafReq);

                string info = string.Format("Req Is Sended: Uid={0}, Tid={1}, Sid={2}, Pid={3}, Unitid={4}, BetOdds={5}, BetCount={6}"
                    , req.tId.lUid, req.lTopSid, req.lSubSid, req.lPid, req.iUnitId, req.iBetOdds, req.iExchangeAmount);
                LogUtils.Log("ExtraBoxs.GambleView", info, 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
        }

        private void OnReqBuyBetAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "OnReqBuyBetRsp Packet Is Null", 2);
                    return;
                }

                // Subscribers to BuyBetRspAct get a null rp too: BetWindow treats it as a failed
                // bet and enables its button again. Only the log line below needs rp.
                var rp = WupHelper.PacketToResp<BuyBetRsp>(packet);
                // Invoking on the UI thread lets subscribers touch controls directly.
                Helper.InvokeOnUIAsync(() =>
                {
                    BuyBetRspAct?.Invoke(rp);
                    if (rp == null)
                    {
                        LogUtils.Error("ExtraBoxs.GambleView", "Rsp Is Null", 2);
                        return;
                    }
                    LogUtils.Log("ExtraBoxs.GambleView", string.Format("OnReqBuyBetRsp: iCode={0}, iBetType={1},iBetOdds={2},iSuccessExchangeAmount={3},iFailedExchangeAmount={4},sMsg={5},lBetId={6}.lBetUid={7}"
                              , rp.iCode, rp.iBetType, rp.iBetOdds, rp.iSuccessExchangeAmount, rp.iFailedExchangeAmount, rp.sMsg, rp.lBetId, rp.lBetUid), 2);
                }
                );


              // Written once the UI work is queued, whether or not rp decoded.
              LogUtils.Log("ExtraBoxs.GambleView", "Handle Is Successed", 2);
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
        }

        private string GetNativePayId()
        {
            try
            {
                // Local time in 14 digits, so ids built in the same second share this prefix and
                // differ only in the GUID tail.
                string text = DateTime.Now.ToString("yyyyMMddHHmmss");
                string text2 = "09";
                string text3 = "003";
                string text4 = "0";
                // The default GUID text has 32 hex digits once hyphens are removed; it has no
                // braces, so those replacements change nothing.
                string text5 = Guid.NewGuid().ToString().Replace("-", "")
                    .Replace("{", "")
                    .Replace("}", "");
                // For the default GUID format this always holds, keeping the last 12 hex digits.
                if (text5.Length >= 12)
                {
                    text5 = text5.Substring(text5.Length - 12);
                }
                // 14 timestamp digits plus 2, 3 and 1 fixed digits plus 12 hex digits give a
                // 32-character order id.
                return $"{text}{text2}{text3}{text4}{text5}";
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
            return "";
        }

        private string GetMD5String(string text)
        {
            try
            {
                MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
                // UTF-8 bytes of the text yield a 16-byte hash.
                byte[] array = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < array.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits, so the result is 32
                    // characters.
                    stringBuilder.Append(array[i].ToString("x2"));
                }
                return stringBuilder.ToString();
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
            // On failure an empty signature is returned and still placed in sSgin.
            return "";
        }

        #endregion 

        #region 风控规则 规则协议

        private DelegateCommand _zenterixProtocolCmd;
        public DelegateCommand ZenterixProtocolCmd
        {
            get
            {
                // Built on first access and cached, so bindings always get the same command
                // instance.
                return _zenterixProtocolCmd
                    ?? (_zenterixProtocolCmd = new DelegateCommand(
                      (obj) =>
                      {
                          try
                          {
                              // Failures opening the page are logged here; the command never
                              // throws.
                              OpenUrl("https://blog.streamsite.example/product/195");
                          }
                          catch (Exception ex)
                          {
                              LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
                              return;
                          }
                      }
                    ));
            }
        }

        private void OpenUrl(string url)
        {
            ProcessStartInfo psi = new ProcessStartInfo(url);
            // Shell execution lets the operating system open the URL with its default handler
            // instead of trying to start it as a program; exceptions from Process.Start reach the
            // caller.
            psi.UseShellExecute = true;
            Process.Start(psi);
        }
        #endregion
    }
}
