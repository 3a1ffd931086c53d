/*
 * Drives the room view's music-order activity bar, the test-voice capability check and the
 * team-battle (PK) display and stop flow. UI-facing changes go out as messages through
 * CommImpl.Impl.PostMessage, and server calls go through NetImpl.Impl.NetRequest with results
 * handled in act3 callbacks. PK score and progress values are bindable properties. The start
 * animation steps a frame index on a timer, seat margins follow bStartPKBtnVisbily, and stopping a
 * running PK first asks the user to confirm before the stop request is sent.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.UI;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Media.Imaging;
using Wup;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {

        private void SetAcOrderCtrlVisbible(bool bShow)
        {
            // Returns early when the state is unchanged, so the show or hide message is posted
            // only on a real transition.
            if (bShow == bAcOrderCtrlShow)
                return;

            bAcOrderCtrlShow = bShow;

            //发送消息，让黑条显示或消失
            ShowActivityButtons showActivityButtonsMsg = new ShowActivityButtons();
            // The activity bar listens for this message type and flag to show or hide the
            // music-order button.
            showActivityButtonsMsg.activityButtonType = ActivityButtonType.EM_ACTIVITY_ORDER_MUSIC;
            showActivityButtonsMsg.activityData.bShow = bAcOrderCtrlShow;
            CommImpl.Impl.PostMessage(showActivityButtonsMsg);

        }

        /// <summary>
        /// Asks the server whether presenter lPid has a master seat and stores the answer in
        /// bIsSupportTestVoice once the asynchronous reply arrives.
        /// </summary>
        private void _reqIsSupportTestVoice(long lPid)
        {
            HasMasterSeatInRoomReq hasMasterReq = new HasMasterSeatInRoomReq();
            hasMasterReq.tId = CenterInfo.Instance().UserId();
            hasMasterReq.lPresenterUid = lPid;

            TafReq hasMasterTafReq = new TafReq();
            hasMasterTafReq.eReqMode = TafReq.ReqModeTag.ASYNC;
            hasMasterTafReq.Pack = WupHelper.MakeupPacket<HasMasterSeatInRoomReq>(hasMasterReq, "accompanyui", "hasMasterSeatInRoom");
            // Carries the presenter id with the request into the callback's param argument.
            hasMasterTafReq.TempObj = lPid;
            hasMasterTafReq.act3 = (UniPacket packet, object param, int code) =>
            {


                HasMasterSeatInRoomRsp vod = WupHelper.PacketToResp<HasMasterSeatInRoomRsp>(packet);

                // An unparseable reply is only logged, and bIsSupportTestVoice keeps its previous
                // value.
                if (vod == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("获取是否支持试音失败，lPid={0}, iCode={1}", lPid, code)));
                    return;
                }

                CommImpl.Impl.PostMessage(new TafLog(String.Format("是否支持试音, lPid={0}, lUid={1}, iHasMasterSeat={2}", lPid, hasMasterReq.tId.lUid, vod.iHasMasterSeat)));

                // Only the exact value 1 enables test voice; for example 0 or 2 both give false.
                bIsSupportTestVoice = (vod.iHasMasterSeat == 1);

            };

            NetImpl.Impl.NetRequest(hasMasterTafReq);
        }









        /// <summary>
        /// Set from MvvmLight raises PropertyChanged only when the new value differs from the
        /// stored one; the same holds for the two score properties below.
        /// </summary>
        public string sPKProcessText
        {
            get
            {
                return _sPKProcessText;
            }
            set
            {
                Set("sPKProcessText", ref _sPKProcessText, value);
            }
        }
        public long lTeamAScore
        {
            get
            {
                return _lTeamAScore;
            }
            set
            {
                Set("lTeamAScore", ref _lTeamAScore, value);
            }
        }
        public long lTeamBScore
        {
            get
            {
                return _lTeamBScore;
            }
            set
            {
                Set("lTeamBScore", ref _lTeamBScore, value);
            }
        }




        /// <summary>
        /// Timer tick for the PK start animation, which shows frames 1.png to N.png in turn, where
        /// N is iPKStartAnimImgCount.
        /// </summary>
        private void PKStartAnimTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                iPKStartAnimImgIndex++;
                // With a count of 10, ticks one to ten show frames 1 to 10, and the eleventh tick
                // stops the timer without changing sImgPK, so frame 10 stays on screen.
                if (iPKStartAnimImgIndex > iPKStartAnimImgCount)
                {
                    pkStartAnimTimer.Stop();
                }
                else
                {
                    sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/pk_anim/"
                     + iPKStartAnimImgIndex.ToString() + ".png";
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Recomputes seat margins from bStartPKBtnVisbily, so it needs calling again whenever that
        /// flag changes.
        /// </summary>
        private void UpdateMeetingSeatItemMarginByPKState()
        {
            try
            {
                // Seats i and i+4 get the same margin. When the start-PK button is visible every
                // seat uses the normal margin. Otherwise indices 0 and 1 use the two left PK
                // margins and 2 and 3 use the two right ones. Seats at index 8 or higher are not
                // touched.
                for (int i = 0; i < vMeetSeats.Count; i++)
                {
                    if (i == 0 || i == 4)
                    {
                        vMeetSeats[i].ItemMargin =
                            bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin1;
                    }
                    else if (i == 1 || i == 5)
                    {
                        vMeetSeats[i].ItemMargin =
                            bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKLeftMargin2;
                    }
                    else if (i == 2 || i == 6)
                    {
                        vMeetSeats[i].ItemMargin =
                            bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin1;
                    }
                    else if (i == 3 || i == 7)
                    {
                        vMeetSeats[i].ItemMargin =
                            bStartPKBtnVisbily ? MeetingSeatItemNormalMargin : MeetingSeatItemPKRightMargin2;
                    }
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }





        /// <summary>
        /// Maps the server's numeric PK status to the local enum. For example 3 gives
        /// kShowPKResult.
        /// </summary>
        private JiaoYouPKState ConvertPKState(int iStatus)
        {
            try
            {
                switch (iStatus)
                {
                    case 0:
                        return JiaoYouPKState.kPKing;
                    case 1:
                        return JiaoYouPKState.kNormalEnd;
                    case 2:
                        return JiaoYouPKState.kForceEnd;
                    case 3:
                        return JiaoYouPKState.kShowPKResult;
                    default:
                        break;
                }
            }
            catch
            {

            }
            // Any status outside 0 to 3, for example 7, falls through to kNone.
            return JiaoYouPKState.kNone;
        }


        /// <summary>
        /// The command is created on first access and then cached in _StopPKCmd, so every binding
        /// shares one instance.
        /// </summary>
        public RelayCommand StopPKCmd
        {
            get
            {
                return _StopPKCmd
                    ?? (_StopPKCmd = new RelayCommand(() =>
                    {
                        try
                        {
                            // Only a PK in progress needs confirmation, because stopping it
                            // cancels the battle without settling a winner. In any other state the
                            // stop request is sent at once.
                            if (ePKSatae == JiaoYouPKState.kPKing)
                            {
                                MessageBoxReq pkMsgWnd = new MessageBoxReq();
                                pkMsgWnd.MsgText = "退出将中断团战，并不进行胜负结算，是否现在退出?";
                                pkMsgWnd.OkContent = "确定";
                                pkMsgWnd.CancelContent = "取消";
                                pkMsgWnd.act += (object objCallback) =>
                                {
                                    // A null callback is ignored, so no stop request is sent.
                                    if (objCallback == null)
                                    {
                                        //某种情况下callback是空
                                    }
                                    else
                                    {
                                        // The callback value is read from its string form, and
                                        // only true goes on to send the stop request.
                                        bool result = System.Convert.ToBoolean(objCallback.ToString());
                                        if (!result)
                                            return;
                                        DoStopPK();
                                    }
                                };
                                CommImpl.Impl.PostMessage(pkMsgWnd);
                                // Returns here because DoStopPK runs later from the dialog
                                // callback, not from this call.
                                return;

                            }
                            else
                            {
                                DoStopPK();
                            }

                        }
                        catch (Exception ex)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            System.Console.WriteLine(ex.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Sends the stop-PK request for room lPid with the current user id. Local PK state is
        /// reset only after the server confirms.
        /// </summary>
        private void DoStopPK()
        {
            try
            {
                TafLog l = new TafLog("req stop pk");
                CommImpl.Impl.PostMessage(l);

                StopMakeFriendsPKReq stopPKReq = new StopMakeFriendsPKReq();
                stopPKReq.tId = CenterInfo.Instance().UserId();
                stopPKReq.lPid = lPid;

                TafReq stopTafReq = new TafReq();
                stopTafReq.Pack = WupHelper.MakeupPacket<StopMakeFriendsPKReq>(stopPKReq, "mfui", "stopMakeFriendsPK");
                stopTafReq.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    string sLog = "receive stop pk rsp  return code: " + iRetCode.ToString();
                    TafLog log = new TafLog(sLog);
                    CommImpl.Impl.PostMessage(log);
                    StopMakeFriendsPKRsp rsp = WupHelper.PacketToResp<StopMakeFriendsPKRsp>(obj);
                    // A reply that cannot be parsed returns before the reset, so PK data stays as
                    // it was even if the code was 0.
                    if (rsp == null)
                        return;
                    // The server's own message is shown only for failed calls. A successful call
                    // shows the fixed text below.
                    if (rsp.sMessage.Length > 0 && iRetCode != 0)
                        ShowMessageToast(rsp.sMessage);

                    if (iRetCode == 0)
                    {
                        ShowMessageToast("团战已关闭，回到正常直播");
                        // Clears PK data only after the server reports success, so a failed stop
                        // leaves the battle display in place.
                        ResetPKData();
                    }
                       
                };
                NetImpl.Impl.NetRequest(stopTafReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                System.Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// The getter is a plain field read, and the setter does not raise PropertyChanged.
        /// </summary>
        public bool bEnableTransRoomOption
        {
            get
            {
                return _bEnableTransRoomOption;
            }
            set
            {
                // Every assignment posts a TransRoomUser notice, even when the value does not
                // change.
                _bEnableTransRoomOption = value;

                TransRoomUser transRoomNotify = new TransRoomUser();
                // The notice carries lNeedAcceptTransMeetingUid, so that uid must be set before
                // this property is assigned.
                transRoomNotify.lUid = lNeedAcceptTransMeetingUid;
                transRoomNotify.bEnableOption = _bEnableTransRoomOption;
                CommImpl.Impl.PostMessage(transRoomNotify);
            }
        }

    }
        

}
