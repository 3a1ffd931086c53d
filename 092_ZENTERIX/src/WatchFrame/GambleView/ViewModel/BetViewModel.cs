/*
 * Backs a betting panel by sending three kinds of server calls: a wallet query, a query for the
 * remaining count, and a purchase. Each request is packed with WupHelper and handed to NetImpl
 * along with a callback. Each callback decodes the reply and, when iCode is 0, assigns a bound
 * property on the UI thread. A purchase takes two round trips: it first fetches a signed order
 * sequence and then sends buyBet with that sequence, or with a locally built id, and gives the
 * reply to BuyBetRspAct. Every method catches its own exceptions and posts them as TafLog entries
 * instead of throwing. The user, room and presenter ids are read fresh from the CenterInfo and
 * GambleViewModel singletons on each call.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using MsgBus;
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using Wup;

namespace Zenterix.WatchFrame.GambleView.ViewModel
{
    class BetViewModel : ViewModelBase
    {
        #region 数据绑定属性
        /// <summary>
        /// Starts as an empty instance, so bindings see a non-null wallet before the first reply
        /// arrives; RemainBeanInfo, by contrast, stays null until its first successful reply.
        /// </summary>
        private QueryPackageRsp _walletInfo = new QueryPackageRsp();

        public QueryPackageRsp WalletInfo
        {
            get => _walletInfo;
            // MvvmLight's Set raises PropertyChanged only when the new value differs from the old
            // one. Each reply is a new object, so every successful reply notifies the bindings.
            set { Set(nameof(WalletInfo), ref _walletInfo, value); }
        }


        private GetRemainBeanNumRsp _remainBeanInfo;

        public GetRemainBeanNumRsp RemainBeanInfo
        {
            get => _remainBeanInfo;
            set { Set(nameof(RemainBeanInfo), ref _remainBeanInfo, value); }
        }

        /// <summary>
        /// Receives the decoded buyBet reply on the UI thread. Its iCode is not checked first, so
        /// the subscriber must read the code itself and must also handle a null reply.
        /// </summary>
        public Action<BuyBetRsp> BuyBetRspAct { get; set; }

        #endregion

        #region 请求钱包信息
        /// <summary>
        /// 请求钱包数据
        /// </summary>
        public void ReqWalletInfoAsync()
        {
            try
            {
                // Without a login proxy or a presenter uid, the request is dropped silently:
                // nothing is sent and nothing is logged.
                if (GambleViewModel.Instance().loginProxy == null || GambleViewModel.Instance().PresenterUid == 0)
                {
                    return;
                }

                QueryPackageReq req = new QueryPackageReq
                {
                    tId = new UserId()
                };

                // FillUserId fills the freshly created tId in place. The other requests in this
                // class take a ready UserId from CenterInfo instead.
                GambleViewModel.Instance().loginProxy.FillUserId(req.tId);
                req.lTopSid = CenterInfo.Instance().lRoomTid;
                req.lSubSid = CenterInfo.Instance().lRoomSid;

                // NetRequest returns once the request is queued. The result arrives later through
                // act, so the caller gets nothing back from this method.
                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "gameui", "queryCardPackage"),
                    act = OnReqWalletInfoAction,
                    eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.DEFAULT
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

                // Posted after NetRequest returns, so this entry records that the request was
                // dispatched, not that it was delivered.
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog($"ReqWalletInfo Is Sended: Uid={req.tId.lUid}, Tid={req.lTopSid}, Sid={req.lSubSid}", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
        }

        private void OnReqWalletInfoAction(UniPacket packet)
        {
            try
            {
                // A null packet means no usable reply came back. It is logged as an error, and
                // WalletInfo keeps its previous value.
                if (packet == null)
                {
                    var tafLog = new Zenterix.MessageBus.CmdLog.TafLog("Packet Is Null", true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);

                    return;
                }

                QueryPackageRsp rsp = WupHelper.PacketToResp<QueryPackageRsp>(packet);
                if (rsp == null)
                {
                    var tafLog = new Zenterix.MessageBus.CmdLog.TafLog("Rsp Is Null", true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);

                    return;
                }

                // A non-zero iCode leaves WalletInfo unchanged, yet the log line below still reads
                // "Handle Is Successed". Only its Code value tells success from failure.
                if (0 == rsp.iCode)
                {
                    // CheckBeginInvokeOnUI runs the assignment immediately when already on the UI
                    // thread and queues it otherwise. This keeps PropertyChanged on the dispatcher
                    // thread, which the bindings need.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        WalletInfo = rsp;
                    });
                }

                var tafLog1 = new Zenterix.MessageBus.CmdLog.TafLog($"Handle Is Successed: Code={rsp.iCode}", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog1);
            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }

        }
        #endregion

        #region 查询用户剩余可体验骰子数
        public void ReqRemainBeansNumAsync(int UnitId, int odds)
        {
            try
            {
                // Same guard as the wallet query: without login or presenter, nothing is sent or
                // logged.
                if (GambleViewModel.Instance().loginProxy == null || GambleViewModel.Instance().PresenterUid == 0)
                {
                    return;
                }

                GetRemainBeanNumReq req = new GetRemainBeanNumReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lTopSid = CenterInfo.Instance().lRoomTid;
                req.lSubSid = CenterInfo.Instance().lRoomSid;
                // lPid carries the presenter uid, and the caller's unit id and odds go through
                // unchanged as iUnitId and iBetOdds.
                req.lPid = GambleViewModel.Instance().PresenterUid;
                req.iUnitId = UnitId;
                req.iBetOdds = odds;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "gameui", "getRemainBeanNum"),
                    act = OnReqRemainBeansNumAction,
                    eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.DEFAULT
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog($"Req Is Sended: Uid={req.tId.lUid}, Tid={req.lTopSid}, Sid={req.lSubSid}, Pid={req.lPid}, Unitid={UnitId}, BetOdds={odds}", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
        }


        private void OnReqRemainBeansNumAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    var tafLog = new Zenterix.MessageBus.CmdLog.TafLog("packet Is Null", true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);

                    return;
                }

                GetRemainBeanNumRsp rsp = WupHelper.PacketToResp<GetRemainBeanNumRsp>(packet);
                if (rsp == null)
                {
                    var tafLog = new Zenterix.MessageBus.CmdLog.TafLog("Rsp Is Null", true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);

                    return;
                }

                // As with the wallet reply, RemainBeanInfo is replaced only when iCode is 0; any
                // other code leaves the last good value in place.
                if (0 == rsp.iCode)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        RemainBeanInfo = rsp;
                    });
                }

                var tafLog1 = new Zenterix.MessageBus.CmdLog.TafLog($"Handle Is Successed: Code={rsp.iCode}", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog1);
            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
        }
        #endregion

        #region 请求购买体验值
        /// <summary>
        /// 请求购买体验值
        /// </summary>
        public void ReqBuyBetAsync(int unitId, int odds, int betCount)
        {
            // Starts the two-step purchase. The guard below is checked only here, and the actual
            // buyBet is sent later from the sequence callback.
            try
            {
                if (GambleViewModel.Instance().loginProxy == null || GambleViewModel.Instance().PresenterUid == 0)
                {
                    return;
                }

                // Bundles the caller's arguments so they survive the sequence round trip. They
                // travel as TafReq.TempObj and come back as the callback's param.
                var model = new Model.LocalBuyBetModel
                {
                    UnitId = unitId,
                    BetOdds = odds,
                    BetCount = betCount
                };

                ReqGetSequence(model);
            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// 获取下单Id
        /// </summary>
        /// <param name="model"></param>
        private void ReqGetSequence(Model.LocalBuyBetModel model)
        {
            try
            {
                // Asks for one sequence number, with fromType 9 and businessType 3. These same
                // fields are then concatenated into the signature, so the two always agree.
                GetSequenceReq getSequenceReq = new GetSequenceReq();

                getSequenceReq.tId = CenterInfo.Instance().UserId();
                getSequenceReq.iSeqNum = 1;
                getSequenceReq.iFromType = 9;
                getSequenceReq.iBusinessType = 3;
                string sigin = "";

                // The signature text is lUid, iSeqNum, iFromType and iBusinessType run together,
                // followed by a key chosen by environment. For example, with uid 123 the text
                // starts "123193" and then the key follows.
                if (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    sigin = $"{getSequenceReq.tId.lUid}{getSequenceReq.iSeqNum}{getSequenceReq.iFromType}{getSequenceReq.iBusinessType}TEST_SIGN_KEY_PLACEHOLDER";
                }
                else
                {
                    sigin = $"{getSequenceReq.tId.lUid}{getSequenceReq.iSeqNum}{getSequenceReq.iFromType}{getSequenceReq.iBusinessType}PROD_SIGN_KEY_PLACEHOLDER";
                }

                // sSgin receives the 32-character lowercase hex MD5 of that text. If hashing
                // fails, GetMD5String returns an empty string, and that empty string is sent.
                getSequenceReq.sSgin = GetMD5String(sigin);

                Zenterix.MessageBus.CmdNet.TafReq tafGetReq = new Zenterix.MessageBus.CmdNet.TafReq();
                tafGetReq.Pack = WupHelper.MakeupPacket(getSequenceReq, "sequenceui", "getSequence");
                // act2, unlike act, also receives TempObj as its second argument. That is how the
                // purchase details reach the callback without any shared field.
                tafGetReq.TempObj = model;
                tafGetReq.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.DEFAULT;

                tafGetReq.act2 += (UniPacket obj, object param) =>
                {
                    try
                    {
                        var temp = param as Model.LocalBuyBetModel;
                        // If the context object is not a LocalBuyBetModel, the purchase is
                        // abandoned here with no log entry.
                        if (temp == null)
                        {
                            return;
                        }

                        GetSequenceRsp getSequenceRsp = WupHelper.PacketToResp<GetSequenceRsp>(obj);
                        string orderId = "";
                        // The server sequence is used only when the reply decoded, iRetCode is 0
                        // and sSeq is non-empty. In every other case a local id from
                        // GetNativePayId is used, so a failed sequence request still leads to a
                        // buyBet request.
                        if (getSequenceRsp != null && 0 == getSequenceRsp.iRetCode && !string.IsNullOrEmpty(getSequenceRsp.sSeq))
                        {
                            orderId = getSequenceRsp.sSeq;
                            var tafLog = new Zenterix.MessageBus.CmdLog.TafLog($"rspcode={getSequenceRsp.iRetCode}, seq={getSequenceRsp.sSeq}", false);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
                        }
                        else
                        {
                            orderId = GetNativePayId();
                            var tafLog = new Zenterix.MessageBus.CmdLog.TafLog($"orderid={orderId}", false);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
                        }

                        SendBetReqToServer(temp, orderId);
                    }
                    catch (Exception)
                    {
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafGetReq);
            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
        }


        private void SendBetReqToServer(Model.LocalBuyBetModel model, string orderId)
        {
            try
            {
                // Stops silently when the order id is empty, which happens when GetNativePayId
                // hits an exception.
                if (model == null || string.IsNullOrEmpty(orderId))
                {
                    return;
                }

                // BetCount is sent as iExchangeAmount. The room and presenter ids are re-read at
                // send time rather than taken from when ReqBuyBetAsync was called.
                BuyBetReq req = new BuyBetReq
                {
                    tId = CenterInfo.Instance().UserId(),
                    lTopSid = CenterInfo.Instance().lRoomTid,
                    lSubSid = CenterInfo.Instance().lRoomSid,
                    lPid = GambleViewModel.Instance().PresenterUid,
                    iUnitId = model.UnitId,
                    iBetOdds = model.BetOdds,
                    sUserName = GambleViewModel.Instance().loginProxy.AudienceNick,
                    iExchangeAmount = model.BetCount,
                    sOrderId = orderId
                };

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "gameui", "buyBet"),
                    act = OnReqBuyBetAction,
                    eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.DEFAULT
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog($"Req Is Sended: Uid={req.tId.lUid}, Tid={req.lTopSid}, Sid={req.lSubSid}, Pid={req.lPid}, Unitid={req.iUnitId}, BetOdds={req.iBetOdds}, BetCount={req.iExchangeAmount}", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
        }


        private void OnReqBuyBetAction(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    var tafLog = new Zenterix.MessageBus.CmdLog.TafLog("Packet Is Null", true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);

                    return;
                }

                // Unlike the other handlers, this one neither rejects a null reply nor checks
                // iCode. Whatever decodes is handed straight to BuyBetRspAct.
                BuyBetRsp rsp = WupHelper.PacketToResp<BuyBetRsp>(packet);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    BuyBetRspAct?.Invoke(rsp);
                });

                var tafLog1 = new Zenterix.MessageBus.CmdLog.TafLog($"Handle Is Successed", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog1);

            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// Builds a 32-character id: a 14-digit local timestamp, then "09", "003" and "0", then the
        /// last 12 hex digits of a new GUID. That is 14 + 2 + 3 + 1 + 12 = 32.
        /// </summary>
        private string GetNativePayId()
        {
            try
            {
                string yMDhms = DateTime.Now.ToString("yyyyMMddHHmmss");
                string v1 = "09"; //bussinessId
                string v2 = "003"; //自身的fromType
                string v3 = "0"; //自身的SubType
                // Guid.ToString() without a format argument gives 32 hex digits in hyphenated
                // groups and no braces. After removing the hyphens, the length is always 32, so
                // the check below always passes.
                string v4 = Guid.NewGuid().ToString().Replace("-", "").Replace("{", "").Replace("}", "");
                if (v4.Length >= 12)
                {
                    v4 = v4.Substring(v4.Length - 12, 12);
                }
                return $"{yMDhms}{v1}{v2}{v3}{v4}";
            }
            catch (Exception)
            {

            }

            // Reached only if building the id threw an exception. The empty result makes
            // SendBetReqToServer skip the purchase.
            return "";
        }

        private string GetMD5String(string text)
        {
            try
            {
                // The hash is computed over UTF-8 bytes, so the uid digits and the key hash the
                // same way as their ASCII form.
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] result = md5.ComputeHash(Encoding.UTF8.GetBytes(text));

                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < result.Length; i++)
                {
                    // Each of the 16 hash bytes becomes two lowercase hex digits, which gives a
                    // 32-character result.
                    stringBuilder.Append(result[i].ToString("x2"));
                }

                return stringBuilder.ToString();
            }
            catch (Exception ex)
            {
                var tafLog = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }

            // Returned only after an exception has been logged, so the caller sends an empty
            // signature.
            return "";
        }
        #endregion

        #region 命令绑定属性

        /// <summary>
        /// Created on first access and then reused, so every binding to ZenterixProtocolCmd shares
        /// one RelayCommand instance.
        /// </summary>
        private RelayCommand _zenterixProtocolCmd;

        public RelayCommand ZenterixProtocolCmd => _zenterixProtocolCmd ?? (_zenterixProtocolCmd = new RelayCommand(() =>
                                              {
                                                  try
                                                  {
                                                      // Opens a fixed web page with the system's default
                                                      // handler. Any failure, such as having no handler,
                                                      // is ignored without logging.
                                                      Process.Start(new ProcessStartInfo("https://blog.streamsite.example/product/195"));

                                                  }
                                                  catch (Exception)
                                                  {

                                                  }
                                              }));
        #endregion
    }
}
