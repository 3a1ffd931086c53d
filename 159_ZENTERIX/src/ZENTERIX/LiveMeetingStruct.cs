/*
 * Defines messages for handing a live meeting room to another user. TransferLiveMeetingRoomRsp
 * returns a text message to show. TransferLiveRoomState carries the target user, the countdowns
 * for each stage of the hand-over, the new room id, a state code, a result flag and the target's
 * nickname. Its times mix units: the invite, take-over, begin-live and success times are seconds,
 * while iInviteExpire is milliseconds, so a 30 s countdown corresponds to an expiry of 30000.
 * Fields are tagged 0 to 9 in declaration order, and ReadFrom keeps any field whose tag is absent.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 转让房间响应
    /// </summary>
    public sealed  class TransferLiveMeetingRoomRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        ///显示信息
        /// </summary>
        private string _sMessage = "";
        /// <summary>
        /// sMessage defaults to "" and is the only field, under tag 0.
        /// </summary>
        public string sMessage
        {
            get 
            {
                return  _sMessage;
            }
            set
            {
                 _sMessage = value;
            }
        }
        /// <summary>
        /// The single string is written under tag 0, and ReadFrom reads the same tag with the
        /// current value as the fallback.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
           sMessage = _is.Read(sMessage, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }
    }

    /// <summary>
    /// 转让房间状态
    /// </summary>
    public sealed class TransferLiveRoomState : Wup.Jce.JceStruct
    {
        /// <summary>
        ///目标uid
        /// </summary>
        private long _lTargetUid = 0L;
        /// <summary>
        /// lTargetUid is a long under tag 0 and stays 0 if the stream omits it.
        /// </summary>
        public long lTargetUid
        {
            get 
            {
                return  _lTargetUid;
            }
            set
            {
                 _lTargetUid = value;
            }
        }
        /// <summary>
        ///邀请倒计时时间 单位：秒
        /// </summary>
        private int _iInviteTime = 0;
        /// <summary>
        /// This countdown is in seconds, unlike iInviteExpire.
        /// </summary>
        public int iInviteTime
        {
            get 
            {
                return  _iInviteTime;
            }
            set
            {
                 _iInviteTime = value;
            }
        }
        /// <summary>
        ///接受邀请后进做出选择的超时时间（如果用户没有选择模板，则到时回滚至初始化模板） 单位：秒
        /// </summary>
        private int _iTokeOverTime = 0;
        public int iTokeOverTime
        {
            get 
            {
                return  _iTokeOverTime;
            }
            set
            {
                 _iTokeOverTime = value;
            }
        }
        /// <summary>
        ///开始共享倒计时时间 单位：秒
        /// </summary>
        private int _iBeginLiveTime = 0;
        public int iBeginLiveTime
        {
            get 
            {
                return  _iBeginLiveTime;
            }
            set
            {
                 _iBeginLiveTime = value;
            }
        }
        /// <summary>
        ///新生成的直播间id
        /// </summary>
        private long _lNewLiveId = 0L;
        public long lNewLiveId
        {
            get 
            {
                return  _lNewLiveId;
            }
            set
            {
                 _lNewLiveId = value;
            }
        }
        /// <summary>
        ///邀请过期时间 单位：毫秒
        /// </summary>
        private int _iInviteExpire = 0;
        /// <summary>
        /// This value is in milliseconds and held in an int. The largest value it can hold,
        /// 2147483647 ms, is about 24.8 days.
        /// </summary>
        public int iInviteExpire
        {
            get 
            {
                return  _iInviteExpire;
            }
            set
            {
                 _iInviteExpire = value;
            }
        }
        /// <summary>
        ///状态转的结果 -1=非法参数，1=成功，2=对方在易聊开播直播中需要稍等，3=直播间已经是连麦状态了，4=对方忙碌，5=艺人被禁止播放，6=作品涉黄被禁播，7=对方不是房主，8=邀请超时，9=对方拒绝转让房间，10=模版不存在，11=模版已下架 *发起转让必需有
        /// </summary>
        private int _iState = 0;
        /// <summary>
        /// iState defaults to 0, which is not in the listed codes, so 0 signals that no state was
        /// set or tag 6 was absent.
        /// </summary>
        public int iState
        {
            get 
            {
                return  _iState;
            }
            set
            {
                 _iState = value;
            }
        }
        /// <summary>
        ///转让的结果 0=不成功，1=成功 *当用户收到转让完成时需要有
        /// </summary>
        private int _iResult = 0;
        /// <summary>
        /// 0 is the listed failure value and also the default, so a message missing tag 7 decodes
        /// as an unsuccessful transfer.
        /// </summary>
        public int iResult
        {
            get 
            {
                return  _iResult;
            }
            set
            {
                 _iResult = value;
            }
        }
        /// <summary>
        ///转让成功后需要返回时间秒
        /// </summary>
        private int _iSuccessTime = 0;
        public int iSuccessTime
        {
            get 
            {
                return  _iSuccessTime;
            }
            set
            {
                 _iSuccessTime = value;
            }
        }
        /// <summary>
        ///被转让人昵称
        /// </summary>
        private string _sTargetNick = "";
        public string sTargetNick
        {
            get 
            {
                return  _sTargetNick;
            }
            set
            {
                 _sTargetNick = value;
            }
        }
        /// <summary>
        /// Each field goes out under its tag 0 to 9, with the nickname string last at tag 9.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lTargetUid, 0);
            _os.Write(iInviteTime, 1);
            _os.Write(iTokeOverTime, 2);
            _os.Write(iBeginLiveTime, 3);
            _os.Write(lNewLiveId, 4);
            _os.Write(iInviteExpire, 5);
            _os.Write(iState, 6);
            _os.Write(iResult, 7);
            _os.Write(iSuccessTime, 8);
            _os.Write(sTargetNick, 9, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
           // Each field is read back from the tag it was written with and keeps its current value
           // when that tag is absent.
           lTargetUid = _is.Read(lTargetUid, 0, false);
           iInviteTime = _is.Read(iInviteTime, 1, false);
           iTokeOverTime = _is.Read(iTokeOverTime, 2, false);
           iBeginLiveTime = _is.Read(iBeginLiveTime, 3, false);
           lNewLiveId = _is.Read(lNewLiveId, 4, false);
           iInviteExpire = _is.Read(iInviteExpire, 5, false);
           iState = _is.Read(iState, 6, false);
           iResult = _is.Read(iResult, 7, false);
           iSuccessTime = _is.Read(iSuccessTime, 8, false);
           sTargetNick = _is.Read(sTargetNick, 9, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            // The fields print in tag order, which keeps a dump easy to match against WriteTo.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lTargetUid, "lTargetUid");
            _ds.Display(iInviteTime, "iInviteTime");
            _ds.Display(iTokeOverTime, "iTokeOverTime");
            _ds.Display(iBeginLiveTime, "iBeginLiveTime");
            _ds.Display(lNewLiveId, "lNewLiveId");
            _ds.Display(iInviteExpire, "iInviteExpire");
            _ds.Display(iState, "iState");
            _ds.Display(iResult, "iResult");
            _ds.Display(iSuccessTime, "iSuccessTime");
            _ds.Display(sTargetNick, "sTargetNick");
        }
    }


}
