/*
 * Handles the transfer of a live room from one presenter to another, plus stopping a PK session,
 * on the WatchVM view model. _initTrans reads the command-line key=value arguments, creates two
 * timers and subscribes to network pushes and message-bus replies. The handlers read and change
 * shared transfer state (tTransferLive, iTranRoomAcceptState, iTranRoomAcceptResult,
 * lNeedAcceptTransMeetingUid, bIsTransRoomNow). A transfer notice either reports the completed
 * hand-over on the anchor side, or sends a viewer to the new presenter's channel once
 * getLivingInfo confirms the stream. Most handlers swallow exceptions, so a failure ends that step
 * without any error shown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Threading;
using GalaSoft.MvvmLight;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.Login;


using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdPage.Notice;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdJiaoYou;
using Wup;
using Wup.Jce;



namespace Zenterix.JiaoYou.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {

        /// <summary>
        /// Asks the server to stop the current PK for lPid, and returns before any reply arrives;
        /// the result is handled in the act3 callback on the network side.
        /// </summary>
        private void DoStopPK()
        {
            try
            {
                TafLog log = new TafLog("req stop pk", false);
                Impl.PostMessage(log);
                ZENTERIX.StopMakeFriendsPKReq cmdReq = new ZENTERIX.StopMakeFriendsPKReq();
                cmdReq.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(cmdReq.tId);
                cmdReq.lPid = lPid;

                TafReq req = new TafReq();
                req.Pack = WupHelper.MakeupPacket(cmdReq, "mfui", "stopMakeFriendsPK");
                // Parses the reply and returns quietly if it cannot be parsed. The server's
                // sMessage is shown only when the call failed, and the local notice and
                // ResetPKData run only on return code 0.
                req.act3 = (packet, state, iRetCode) =>
                {
                    Impl.PostMessage(new TafLog("receive stop pk rsp  return code: " + iRetCode.ToString(), false));
                    ZENTERIX.StopMakeFriendsPKRsp rspcmd = WupHelper.PacketToResp<ZENTERIX.StopMakeFriendsPKRsp>(packet);
                    if (rspcmd == null)
                    {
                        return;
                    }
                    if (rspcmd.sMessage.Length > 0 && iRetCode != 0)
                    {
                        ShowMessageToast(rspcmd.sMessage);
                    }
                    if (iRetCode == 0)
                    {
                        ShowMessageToast("PK已关闭，回到正常直播");
                        ResetPKData();
                    }
                };

                NetImpl.Impl.NetRequest(req);
            }
            catch { }
        }

        public bool bAnchorEngineReady { set; get; }

        /// <summary>
        /// Each assignment, even one that repeats the current value, posts a TransRoomUser carrying
        /// lNeedAcceptTransMeetingUid, so that field should be set before this property.
        /// </summary>
        public bool bEnableTransRoomOption 
        {
            set { 
                
                    _bEnableTransRoomOption = value;
                    TransRoomUser cmd = new TransRoomUser();
                    cmd.lUid = lNeedAcceptTransMeetingUid;
                    cmd.bEnableOption = _bEnableTransRoomOption;
                    Impl.PostMessage(cmd);
                
                }
            get 
            {                
                    return _bEnableTransRoomOption;               
            }
        } 
        
        /// <summary>
        /// Collects command-line arguments of the form key=value into startupEventArgs. Arguments
        /// without '=' are skipped. For "a=b=c" only "b" is kept, and a repeated key keeps its last
        /// value, so "-yyver=1" followed by "-yyver=2" stores "2".
        /// </summary>
        private void _initEnvironment()
        {
            string[] cargs = Environment.GetCommandLineArgs();

            foreach (string sarg in cargs)
            {
                string[] arg = sarg.Split('=');
                if (arg.Length > 1)
                {
                    startupEventArgs[arg[0]] = arg[1];
                }
            }
        }
        /// <summary>
        /// Returns an empty string for an unknown key instead of throwing, which lets callers test
        /// presence with Length &gt; 0.
        /// </summary>
        public static string getStartEventParamItem(string key)
        {
            if (startupEventArgs.ContainsKey(key))
            {
                return startupEventArgs[key];
            } 
            return "";
            
        }


        private void _initTrans()
        {
            _initEnvironment();

            // All three arguments must be present with non-empty values; if any one is missing,
            // bIsYYRunning keeps its previous value.
            if ( (getStartEventParamItem("-yyver").Length > 0) &&
                 (getStartEventParamItem("-templatever").Length > 0) &&
                 (getStartEventParamItem("-yysdkver").Length > 0))
            {
                bIsYYRunning = true;
            }

            // Created with a 20-second interval but not started here; its Elapsed work is done by
            // Timer_Elapsed.
            _reqRspTimerOut = new System.Timers.Timer();
            _reqRspTimerOut.Interval = 20000.0;
            _reqRspTimerOut.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);

            


            try
            {
                // Push handling is limited to _iLiveSourceType 10. The stream is built for every
                // push in that mode, but only URI 1025605 is decoded.
                NetImpl.Impl.EventArgsPush += (sender, e) =>
                {
                    if (_iLiveSourceType == 10)
                    {
                        JceInputStream stream = new JceInputStream(e.vData.ToArray());
                        if (e.lUri == 1025605) // ZENTERIX_UI_LIVE_ROOM_TRANSFER_NOTICE
                        {
                            // A zero lPid is only logged; the notice is still decoded and handled.
                            if (lPid == 0)
                            {
                                Impl.PostMessage(new TafLog(string.Format("未等接档成功返回，原主播已停播"), false));
                            }
                            ZENTERIX.LiveRoomTransferNotice pack = new ZENTERIX.LiveRoomTransferNotice();
                            pack.ReadFrom(stream);
                            HandleTransferNotice(pack);
                        }

                        
                    }
                };

                // Loading the anchor engine leads to a readiness query (ReqAnchorOk) only while a
                // transfer is pending in tTransferLive.
                Impl.Register(typeof(AnchorEngineOK), (notify) =>
                {
                    try
                    {
                        TafLog log = new TafLog("Anchor Engine LoadAnchor back", false);
                        Impl.PostMessage(log);
                        if (tTransferLive != null)
                        {
                            Impl.PostMessage(new ReqAnchorOk());
                        }                       
                    }
                    catch { }
                });


                // Decides the outcome of a pending transfer once the anchor engine reports
                // readiness, where iCode 0 means ready.
                Impl.Register(typeof(AnchorOkRsp), (rsp) =>
                {
                    
                    try
                    {

                        bAnchorEngineReady = (((rsp as AnchorOkRsp).iCode == 0) ? true : false);
                        Impl.PostMessage(new TafLog("Anchor Engine bAnchorEngineReady=" + bAnchorEngineReady.ToString(), false));

                        if (tTransferLive != null && bAnchorEngineReady == true)
                        {
                            // The transfer is carried out when the accept state is 1, or state 2
                            // with result 1, but only if this user is still the one chosen to
                            // accept; otherwise a five-second message box explains that the
                            // transfer was withdrawn.
                            if (iTranRoomAcceptState == 1 || (iTranRoomAcceptState == 2 && iTranRoomAcceptResult == 1))
                            {

                                if (lNeedAcceptTransMeetingUid == loginProxy.LoginArgs.lUid)
                                {
                                    PostTransferToAnchor(tTransferLive);

                                }
                                else
                                {
                                    MessageBoxReqTimeOut messageReq = new MessageBoxReqTimeOut();
                                    messageReq.MsgText = sShowMsgPresenterNick+"已经取消了房间转让，现在无法接受转让哦~";
                                    messageReq.CancelVisible = false;
                                    messageReq.iTimeOut = 5000;
                                    messageReq.bShowNewWnd = true;
                                    Impl.PostMessage(new TafLog(messageReq.MsgText, false));
                                    Impl.PostMessage(messageReq);
                                }

                            }
                            else if (iTranRoomAcceptState == 2 && iTranRoomAcceptResult != 1)
                            {
                                MessageBoxReqTimeOut messageReq = new MessageBoxReqTimeOut();
                                messageReq.iTimeOut = 5000;
                                messageReq.bShowNewWnd = true;
                                if (iTranRoomAcceptResult == 2)
                                {
                                    TransRoomtRepor(1, lPid, loginProxy.LoginArgs.lUid, 1);
                                    messageReq.MsgText = "接受转让超时。主播将重新进行选择。";
                                }
                                else if (iTranRoomAcceptResult == 4)
                                {
                                    TransRoomtRepor(2, lPid, loginProxy.LoginArgs.lUid, 1);
                                    messageReq.MsgText = sShowMsgPresenterNick+"已经取消了房间转让，现在无法接受转让哦~";
                                }

                                messageReq.CancelVisible = false;                               
                                // For any other result no text is assigned and no message is
                                // posted.
                                if (messageReq.MsgText.Length > 0)
                                {
                                    Impl.PostMessage(new TafLog(messageReq.MsgText, false));
                                    Impl.PostMessage(messageReq);
                                }
                                
                            }


                            // Clears the pending transfer under lockObj whichever branch ran
                            // above, so a later AnchorOkRsp with tTransferLive null does nothing.
                            lock (lockObj)
                            {
                                iTranRoomAcceptState = 0;
                                iTranRoomAcceptResult = 0;
                                lCurrentSessionId = 0;
                                tTransferLive = null;
                            };
                        }
                        else if (tTransferLive != null && bAnchorEngineReady == false)
                        {

                            if (iTranRoomAcceptState == 2 && iTranRoomAcceptResult != 1)
                            {
                                MessageBoxReq messageReq = new MessageBoxReq();


                                if (iTranRoomAcceptResult == 2)
                                {
                                    messageReq.MsgText = "接受转让超时。主播将重新进行选择。";
                                }
                                else if (iTranRoomAcceptResult == 4)
                                {
                                    messageReq.MsgText = sShowMsgPresenterNick+"已经取消了房间转让，现在无法接受转让哦~";
                                }

                                messageReq.CancelVisible = false;
                                if (messageReq.MsgText.Length > 0)
                                {
                                    Impl.PostMessage(new TafLog(messageReq.MsgText, false));
                                    Impl.PostMessage(messageReq);
                                }


                                return;
                            }


                            // In every other not-ready case it waits one second on a pool thread,
                            // then posts LoadAnchor again so the engine state is checked once
                            // more.
                            ThreadPool.QueueUserWorkItem((o) =>
                           {
                               Thread.Sleep(1000);
                               LoadAnchor cmd = new LoadAnchor();
                               Impl.PostMessage(cmd);

                               Impl.PostMessage(new TafLog("主播端未准备或是未启动，重试检查主播端状态", false));

                           });

                        }
                    }
                    catch { }

                });


                // Forwards a request to transfer the room to a chosen user, with nick and
                // invitation flag, to ToTransferLiveMeetingRoom.
                Impl.Register(typeof(TransRoomToUser), (meetingMsgs) =>
                {
                    TransRoomToUser cmd = (meetingMsgs as TransRoomToUser);
                    ToTransferLiveMeetingRoom(cmd.lUid, cmd.sNick, cmd.bIsInvitation);
            
                });

                // Created with a 65-second interval and not started here. When it fires it clears
                // bIsTransRoomNow; a transfer notice arriving first clears the flag and stops it.
                _toTransRoomActionTimer = new System.Timers.Timer();
                _toTransRoomActionTimer.Interval = 65000;
                _toTransRoomActionTimer.Elapsed += new System.Timers.ElapsedEventHandler(_toTransRoomActionTimerBack);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Runs on a timer thread, and stops the timer so it fires only once for each start.
        /// </summary>
        private void _toTransRoomActionTimerBack(object sender, System.Timers.ElapsedEventArgs e)
        {
            bIsTransRoomNow = false;
            _toTransRoomActionTimer.Stop();
        }

        /// <summary>
        /// Acts on a decoded transfer notice in one of two ways. The anchor side reports that the
        /// hand-over finished. The viewer side waits until the new presenter is live, then starts
        /// playback.
        /// </summary>
        private void HandleTransferNotice(ZENTERIX.LiveRoomTransferNotice pack)
        {
            

            try
            {
                // A notice without tNotice is logged as an error and ignored, and the timer and
                // flag below stay untouched.
                if (pack == null || pack.tNotice == null)
                {
                    Impl.PostMessage(new TafLog("Packet = NULL or pack.tNotice = null", true));
                    return;
                }

                _toTransRoomActionTimer.Stop();
     
                bIsTransRoomNow = false;

                // Notices naming this same user as presenter are skipped on both sides.
                if (AnchorVM.Instance().bIsAnchor)
                {
                    if (pack.tNotice.lPresenterUid != loginProxy.LoginArgs.lUid)
                    {
                        // Reports code 0 with this user as the old presenter and the notice's
                        // presenter as the new one.
                        TransRoomtRepor(0, loginProxy.LoginArgs.lUid, pack.tNotice.lPresenterUid, 0);
                        ThreadPool.QueueUserWorkItem((obj) =>
                        {
                            Impl.PostMessage(new TafLog(" Viwer has accecpted trans room action. 接档者已完成接档，自己是发起者。", false));
                        });
                    }

                }
                else
                {
                    Impl.PostMessage(new TafLog(string.Format("Channge room：Viwer entry room.pId={0},lTid={1},lSid={2}", pack.tNotice.lPresenterUid, pack.tNotice.lChannelId, pack.tNotice.lSubChannelId), false));
                    if (pack.tNotice.lPresenterUid != loginProxy.LoginArgs.lUid)
                    {
                        // Marks this client as not live and resets bHasGetLivingRsp before the
                        // polling below, because the loop and its callback both read that flag.
                        AnchorVM.Instance().setLiveState(false);
                        bHasGetLivingRsp = false;
                        // Polling runs on a pool thread because it blocks with Thread.Sleep.
                        ThreadPool.QueueUserWorkItem((obj) =>
                        {
                            PlayVideo cmd = new PlayVideo();
                            cmd.lPid = pack.tNotice.lPresenterUid;
                            cmd.lTid = pack.tNotice.lChannelId;
                            cmd.lSid = pack.tNotice.lSubChannelId;
                            // bReqBack permits only one getLivingInfo request in flight at a time,
                            // and iTryCount counts callbacks, not sends.
                            bool bReqBack = true;
                            int iTryCount = 0;




                            cmd.bIsJiaoYouTransRoom = true;
                            // The loop sends when no request is outstanding and sleeps 500 ms
                            // while no result has been taken. It ends once three callbacks have
                            // arrived or bHasGetLivingRsp is set.
                            while (iTryCount < 3 && bHasGetLivingRsp == false)
                            {
                                try
                                {
                                    // Without loginProxy the request cannot be filled in, so
                                    // playback is started at once without the living check.
                                    if (loginProxy == null)
                                    {

                                        TafLog log = new TafLog("loginProxy == null", true);
                                        Impl.PostMessage(log);
                                        Impl.PostMessage(cmd);
                                        bHasGetLivingRsp = true;

                                        break;
                                    }
                                    ZENTERIX.GetLivingInfoReq cmdReq = new ZENTERIX.GetLivingInfoReq();
                                    cmdReq.tId = new ZENTERIX.UserId();
                                    loginProxy.FillUserId(cmdReq.tId);

                                    cmdReq.lTopSid = cmd.lTid;
                                    cmdReq.lSubSid = cmd.lSid;
                                    cmdReq.lPresenterUid = cmd.lPid;





                                    if (bReqBack)
                                    {
                                        bReqBack = false;
                                        TafReq req = new TafReq();
                                        req.Pack = WupHelper.MakeupPacket(cmdReq, "liveui", "getLivingInfo");
                                        // The callback runs on the network side and writes the
                                        // flags the polling loop reads.
                                        req.act2 += (packet, state) =>
                                        {
                                            iTryCount++;
                                            bReqBack = true;

                                            if (packet != null)
                                            {
                                                ZENTERIX.GetLivingInfoRsp rspcmd = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(packet);
                                                // Playback starts only when the presenter reports
                                                // bIsLiving 1. A reply that is not live is just
                                                // logged, and the loop sends again.
                                                if (rspcmd != null && (rspcmd.bIsLiving == 1))
                                                {
                                                    bHasGetLivingRsp = true;
                                                    Impl.PostMessage(cmd);
                                                    return;
                                                }
                                                else
                                                {
                                                    Impl.PostMessage(new TafLog(string.Format("get living info state LivingInfo ={0}, bIsLiving = {1}", ((rspcmd == null) ? "null" : "true"), ((rspcmd == null) ? 0 : (rspcmd.bIsLiving))), false));

                                                }
                                            }
                                            else
                                            {
                                                Impl.PostMessage(new TafLog(string.Format("packet is null,request time out or can't  send request. iTryCount={0}", iTryCount), true));
                                                // Three empty packets force playback anyway. For
                                                // example, callbacks with null packets raise
                                                // iTryCount to 1, 2 and then 3, and the third posts
                                                // the PlayVideo. Three non-null replies that are not
                                                // live end the loop without playback.
                                                if (iTryCount >= 3)
                                                {
                                                    Impl.PostMessage(new TafLog(string.Format("packet is null,request time out or can't  send request. iTryCount={0},fource to go", iTryCount), true));
                                                    bHasGetLivingRsp = true;
                                                    Impl.PostMessage(cmd);
                                                }
                                            }

                                        };

                                        NetImpl.Impl.NetRequest(req);
                                    }

                                    // The log entry built here is never posted; only the 500 ms
                                    // wait has an effect.
                                    if (bHasGetLivingRsp == false)
                                    {
                                        TafLog log = new TafLog(string.Format("get living info state not call back,try iTryCount={0}", iTryCount), true);
                                        Thread.Sleep(500);
                                    }


                                }
                                catch
                                {

                                }



                            }
                        });

                    }


                }

            }
            catch { }


        }



    }
}
