/*
 * Holds part of WatchVM's bound and private state for a live meeting room: the announcement and
 * description text, the default volumes, the reception, boss, guard and high-guard seat records,
 * the four apply queues, the PK players and results, and the speaking-animation image paths. It
 * also holds the handlers written as System.Timers Elapsed callbacks, which advance the speaking
 * animation frames, hide the two toasts and send the seat-apply heartbeat.
 * UpdateUserAudioStreamUrl writes a stream name into this device's own seat entries and then
 * reports it to the server through modifyMeetingContext. Each handler catches its own exceptions
 * and logs them to the message bus and the console instead of letting them escape.
 */
using System;
using Zenterix.JiaoYouRoom.Model;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Timers;
using System.Collections.Generic;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {





        //欧皇狂喜卡年费会员相关字段 end
        // 主播信息数据
        #region viewmvvm property

        private string _sAnnouncement = "";

        
        private string _sLiveDesc = "";





        private string sStreamAntiCode = "";

        private uint maxTimeToReqLiving = 8;



        //通用
        /// <summary>麦序倒计时Timer</summary>
        private Timer tm = new Timer();


        private string sPresenterStreamUrl = "";

        /// <summary>
        /// Pack URI into the application's resource assembly; the avatar shows the empty
        /// placeholder image until a real one is assigned.
        /// </summary>
        private string _sPresenterAvatar = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";


        private bool _bApplyIsVisible = true;


        private string _sToastMsg = "";
        private string _sApplyListToastMsg = "";


        /// <summary>测试音用的,因为可以直接调大，所以获取的值会比真实音量高一些。真实音量=_iOldVoice*0.665912</summary>
        private int _iOldVoice { get; set; } = 50;
        /// <summary>
        /// Playback and microphone volumes both start at 50, the same default as _iOldVoice.
        /// </summary>
        private int _iVoiceVolume = 50;
        private int _iMikeVolume = 50;

        public string sAlreadySubScribedText { get; set; } = "已订阅";
        public string sSubScribeText { get; set; } = "订阅";
        public string sAgreeSeatText { get; set; } = "上麦";
        public string sRejectText { get; set; } = "拒绝";

        /// <summary>九个位置默认的margin=new Thickness(20, 0, 20, 2);pk时，左边的item的比较靠近左边，右边的item比较靠近右边。同时根据是否有魅力值和等级。得到1,2两个margin</summary>
        public System.Windows.Thickness MeetingSeatItemNormalMargin = new System.Windows.Thickness(20, 0, 20, 2);
        public System.Windows.Thickness MeetingSeatItemPKLeftMargin1 = new System.Windows.Thickness(20, 0, 10, 2);
        public System.Windows.Thickness MeetingSeatItemPKLeftMargin2 = new System.Windows.Thickness(0, 0, 50, 2);

        public System.Windows.Thickness MeetingSeatItemPKRightMargin2 = new System.Windows.Thickness(10, 0, 20, 2);

        /// <summary>
        /// The male and boss images start on frame 0; SpeakingAnimTimer_Elapsed later replaces them
        /// with indexed frames from the same folders.
        /// </summary>
        private string _sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_male/0.png";
        private string _sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_boss/0.png";

        /// <summary>
        /// Starts at -1, which is below any non-negative notice version.
        /// </summary>
        private int _iLastSyncNoticeVersion = -1;
        /// <summary>
        /// The frame count is used as the modulus in SpeakingAnimTimer_Elapsed, so frame files 0 to
        /// 21 are expected in each speaking_anim folder.
        /// </summary>
        private int iSpeakingAnimImgCount = 22;

        private object objLockNotice = new object();

        private string sServerCreateStreamName = "";

        private string sCurrentInseatGuid = "";

        private List<ZENTERIX.LiveMeetingSyncNotice> _tempNoticeList = new List<ZENTERIX.LiveMeetingSyncNotice>();
        /// <summary>
        /// The stream list is created empty up front so that vStreamsInfo is never null when first
        /// read.
        /// </summary>
        private RalsaVel.MoreStreamsInfo vTempStreams = new RalsaVel.MoreStreamsInfo() { vStreamsInfo = new List<RalsaVel.StreamInfo>() };
        private int _iToUpdateAudioVideoTime = 2;

        /// <summary>主播是否开麦(正常客户端和主持台上传的这个值，走该通知给实际麦上的人)</summary>
        private bool _bPresenterOpenMike = true;

        /// <summary>
        /// The four special seats start as empty MeetingSeatInfo objects rather than null.
        /// </summary>
        private MeetingSeatInfo _receptionSeat = new MeetingSeatInfo();
        private MeetingSeatInfo _bossSeat = new MeetingSeatInfo();
        private MeetingSeatInfo _guardSeat = new MeetingSeatInfo();
        private MeetingSeatInfo _highGuardSeat = new MeetingSeatInfo();

        private string _sUserMaixuButtonText = "我要上麦";

        /// <summary>
        /// Each seat category has its own ObservableCollection, so bound lists refresh when items
        /// are added or removed.
        /// </summary>
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyNormalList = new ObservableCollection<MeetingSeatApplyInfo>();
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyBossList = new ObservableCollection<MeetingSeatApplyInfo>();
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyGuradList = new ObservableCollection<MeetingSeatApplyInfo>();
        private ObservableCollection<MeetingSeatApplyInfo> _vApplyHighGuradList = new ObservableCollection<MeetingSeatApplyInfo>();

        private string _sApplyBtnContent = "麦序";


        private ZENTERIX.PKUserInfo _pkLeftUser = new ZENTERIX.PKUserInfo();
        private ZENTERIX.PKUserInfo _pkRightUser = new ZENTERIX.PKUserInfo();

        /// <summary>
        /// Both teams start with kWin as their PK result.
        /// </summary>
        private JiaoYouPKReuslt _eTeamAPKResult = JiaoYouPKReuslt.kWin;
        private JiaoYouPKReuslt _eTeamBPKResult = JiaoYouPKReuslt.kWin;
        private bool _bStartPKBtnVisbily = true;
        private string _sImgPK = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/empty_img.png";
        private string _sPKProcessText = "";
        /// <summary>
        /// Frame count for the PK start animation, used the same way as iSpeakingAnimImgCount.
        /// </summary>
        private int iPKStartAnimImgCount = 20;
        private object lockObj = new object();
        public string sNeedAcceptTransMeetingNick = "";
        /// <summary>用户默认同意</summary>
        private bool bUserHasAcceptTransOp = true;


        private object lockObj2 = new object();















        #endregion viewmvvm property




        /// <summary>发言动画</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void SpeakingAnimTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // All three genders read the same iSpeakingImgIndex, so the female, male and boss
                // animations stay on the same frame.
                this.sImgFemaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_female/" + iSpeakingImgIndex.ToString() + ".png";
                this.sImgMaleSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_male/" + iSpeakingImgIndex.ToString() + ".png";
                this.sImgBossSpeaking = "pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/speaking_anim_boss/" + iSpeakingImgIndex.ToString() + ".png";
                // The index moves forward after the paths are built and wraps around: at 21 it
                // becomes (21+1)%22 = 0, so the next tick shows frame 0 again.
                iSpeakingImgIndex = (iSpeakingImgIndex + 1) % iSpeakingAnimImgCount;
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed here, so a failed frame update does not
                // propagate out of the handler.
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>toast自动消失计时器</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void ToastShowTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // The timer is stopped before the toast is hidden, so each show of the toast hides
                // it once and does not keep ticking.
                this.toastShowTimer.Stop();
                this.bToastVisible = false;
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
        /// <summary>侧边列表toast自动消失计时器</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void ToastApplyListShowTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // The side-list toast works the same way with its own timer and visibility flag,
                // so the two toasts hide independently.
                this.toastApplyListShowTimer.Stop();
                this.bApplyListToastVisible = false;
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }

        

        /// <summary>申请麦位的心跳计时器</summary>
        /// <param name="sender"></param>
        /// <param name="e1"></param>
        private void ApplySeatHeartBeatTimer_Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // The heartbeat request sets only the current user's lUid and action code 14, and
                // is sent through SendMeetingActionReq on every tick.
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                req.lUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                req.iAction = 14;
                SendMeetingActionReq(req);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// 上传sMeetingStreamName到服务器，便于获取当前直播流成功后操作，比如发言动画和流地址显示
        /// </summary>
        public void UpdateUserAudioStreamUrl(string sStreamName)
        {
            try
            {
                // Only seats that hold a user and match both the logged-in uid and this PC's
                // sDeviceGuid are updated, so the same user's seat on another device keeps its
                // stream URL.
                foreach (var item in this.getSeatUserInfo())
                {
                    if (item.bHasUser && item.lUid == global::MsgBus.CenterInfo.Instance().UserId(false).lUid
                        && item.sDeviceId == sDeviceGuid)
                    {
                        item.sStreamUrl = sStreamName;
                    }
                }
                // The server copy is updated by adding two entries to the meeting context for this
                // session: stream_name holds the new name and guidpc holds the device guid that
                // owns it.
                ZENTERIX.ModifyMeetingContextReq req = new ZENTERIX.ModifyMeetingContextReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.lSessionId = lSessionId;
                req.mpAddValue = new Dictionary<string, string>();
                req.mpAddValue.Add("stream_name", sStreamName);
                req.mpAddValue.Add("guidpc", sDeviceGuid);

                MessageBus.CmdNet.TafReq r = new MessageBus.CmdNet.TafReq();
                // The request is packed for the "mfui" service's modifyMeetingContext method.
                r.Pack = Wup.WupHelper.MakeupPacket(req, "mfui", "modifyMeetingContext");
                r.act3 = (Wup.UniPacket obj, object objCallBack, int iRetCode) =>
                {
                    // A reply that arrives while lPid is not positive is dropped without being
                    // parsed.
                    if (lPid <= 0)
                    {
                        return;
                    }

                    ZENTERIX.ModifyMeetingContextRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.ModifyMeetingContextRsp>(obj);

                    // Only a null reply is reported, together with iRetCode; a non-null reply is
                    // not inspected any further.
                    if (rsp == null)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 更新流名称失败，回包为NULL，iRetCode={0}。", iRetCode), true));
                        return;
                    }
                };

                // The local seat entries were already changed above, so they keep the new stream
                // name whether or not this server call succeeds.
                MessageBus.NetImpl.Impl.NetRequest(r);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
