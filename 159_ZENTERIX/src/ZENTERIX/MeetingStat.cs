/*
 * Holds the shared state of a meeting room as a Jce struct. It covers the presenter's id, nick,
 * avatar and gender, a context map, the current action, a password, the session id, a queue of
 * ApplyUser entries, silence and activity times, a map from long user ids to strings, a nested
 * TransferLiveRoomState and two mode codes. WriteTo sends tags 0 to 2 and 4 to 19, with no tag 3.
 * ReadFrom reads the same tags as optional, and Display lists the fields in that order.
 * Collections and nested structs are cast to IDictionary, object or JceStruct on write and cast
 * back to their concrete types after reading.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MeetingStat : JceStruct
    {
        private long _lPresenterUid;
        private string _sPresenterNick = "";
        private string _sPresenterAvatarUrl = "";
        private int _iVersion;
        private int _iCurAction;
        /// <summary>
        /// Per the property comment, this password string is required to apply to join the room. It
        /// is sent and displayed like any other string field.
        /// </summary>
        private string _sPassword = "";
        /// <summary>
        /// lSessionId identifies the current application record. Request types such as
        /// ModifyMeetingContextReq carry a session id that, per their own comments, must match the
        /// current one.
        /// </summary>
        private long _lSessionId;
        private int _iState;
        private int _iSilence;
        private int _iActiveTime;
        /// <summary>
        /// iActiveTime, iLastSyncTime and iBeginTime are second-level timestamps held as 32-bit
        /// ints.
        /// </summary>
        private int _iLastSyncTime;
        private int _iBeginTime;
        private int _iPresenterGender;
        /// <summary>
        /// Two mode codes coexist. iMode is 0 for the normal contest mode or 1 for casual chat and
        /// singing, and iModeV2 follows a separate enumeration; they are written at tags 18 and 19.
        /// </summary>
        private int _iMode;
        private int _iModeV2;


        /// <summary>
        /// 讲话人UID
        /// </summary>
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        /// <summary>
        /// 讲话人昵称
        /// </summary>
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { _sPresenterNick = value; }
        }

        /// <summary>
        /// 讲话人头像
        /// </summary>
        public string sPresenterAvatarUrl
        {
            get { return _sPresenterAvatarUrl; }
            set { _sPresenterAvatarUrl = value; }
        }

        /// <summary>
        /// 自定义信息上下文(后续请求携带此字段做校验)
        /// </summary>
        public Dictionary<string, string> mpContext { get; set; }

        /// <summary>
        /// 房间情景发展状态改变点时间戳
        /// </summary>
        public int iVersion
        {
            get { return _iVersion; }
            set { _iVersion = value; }
        }

        /// <summary>
        /// 当前需要执行的动作
        /// </summary>
        public int iCurAction
        {
            get { return _iCurAction; }
            set { _iCurAction = value; }
        }

        /// <summary>
        /// 鉴权口令串（申请加入房间必须要）
        /// </summary>
        public string sPassword
        {
            get { return _sPassword; }
            set { _sPassword = value; }
        }

        /// <summary>
        /// 当前申请记录
        /// </summary>
        public long lSessionId
        {
            get { return _lSessionId; }
            set { _lSessionId = value; }
        }

        /// <summary>
        /// 排队列表
        /// </summary>
        public List<ApplyUser> vApplyList { get; set; }

        /// <summary>
        /// 状态标记
        /// </summary>
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }

        /// <summary>
        /// 聊天室禁言 0:解除禁言  1:禁言  仅管理员可以申请修改
        /// </summary>
        public int iSilence
        {
            get { return _iSilence; }
            set { _iSilence = value; }
        }

        /// <summary>
        /// 讲话人最新发言的一秒级时间戳（用于定时踢掉非活跃用户）
        /// </summary>
        public int iActiveTime
        {
            get { return _iActiveTime; }
            set { _iActiveTime = value; }
        }

        /// <summary>
        /// 最后一次广播本结构体时间
        /// </summary>
        public int iLastSyncTime
        {
            get { return _iLastSyncTime; }
            set { _iLastSyncTime = value; }
        }

        /// <summary>
        /// 所有在线用户的缓存列表
        /// </summary>
        public Dictionary<long, string> mpUserSession { get; set; }

        /// <summary>
        /// 语聊房开启时间
        /// </summary>
        public int iBeginTime
        {
            get { return _iBeginTime; }
            set { _iBeginTime = value; }
        }

        /// <summary>
        /// 讲话人性别
        /// </summary>
        public int iPresenterGender
        {
            get { return _iPresenterGender; }
            set { _iPresenterGender = value; }
        }

        /// <summary>
        /// 跳转直播间状态信息
        /// </summary>
        public TransferLiveRoomState tTransferRoom { get; set; }

        /// <summary>
        /// 房间模式, 0为普通比赛模式，1为闲聊约唱模式
        /// </summary>
        public int iMode
        {
            get { return _iMode; }
            set { _iMode = value; }
        }

        /// <summary>
        /// 房间模式, 参考 EMeetingMode，表示玩法模式。
        /// </summary>
        public int iModeV2
        {
            get { return _iModeV2; }
            set { _iModeV2 = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(sPresenterNick, 1, false);
            _os.Write(sPresenterAvatarUrl, 2, false);
            // Tag 3 is skipped, so mpContext sits at tag 4. Keep existing tag numbers when adding
            // fields, because readers match values by tag.
            _os.Write((IDictionary) mpContext, 4);
            _os.Write(iVersion, 5);
            _os.Write(iCurAction, 6);
            _os.Write(sPassword, 7, false);
            _os.Write(lSessionId, 8);
            // vApplyList is cast to object so that the general object overload of Write handles
            // the list. mpUserSession and tTransferRoom below are cast to IDictionary and
            // JceStruct to choose their overloads the same way.
            _os.Write((object) vApplyList, 9);
            _os.Write(iState, 10);
            _os.Write(iSilence, 11);
            _os.Write(iActiveTime, 12);
            _os.Write(iLastSyncTime, 13);
            _os.Write((IDictionary) mpUserSession, 14);
            _os.Write(iBeginTime, 15);
            _os.Write(iPresenterGender, 16);
            _os.Write((JceStruct) tTransferRoom, 17);
            _os.Write(iMode, 18);
            _os.Write(iModeV2, 19);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes false as the required flag and the current value as the default, so
            // absent tags leave fields unchanged. For example, a fresh instance read without tag
            // 19 keeps iModeV2 at 0.
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            sPresenterNick = _is.Read(sPresenterNick, 1, false);
            sPresenterAvatarUrl = _is.Read(sPresenterAvatarUrl, 2, false);
            mpContext = (Dictionary<string, string>) _is.Read(mpContext, 4, false);
            iVersion = _is.Read(iVersion, 5, false);
            iCurAction = _is.Read(iCurAction, 6, false);
            sPassword = _is.Read(sPassword, 7, false);
            lSessionId = _is.Read(lSessionId, 8, false);
            // For list, map and struct fields, the current property value is passed to Read and
            // the result is cast back to List<ApplyUser>, a dictionary type or
            // TransferLiveRoomState.
            vApplyList = (List<ApplyUser>) _is.Read(vApplyList, 9, false);
            iState = _is.Read(iState, 10, false);
            iSilence = _is.Read(iSilence, 11, false);
            iActiveTime = _is.Read(iActiveTime, 12, false);
            iLastSyncTime = _is.Read(iLastSyncTime, 13, false);
            mpUserSession = (Dictionary<long, string>) _is.Read(mpUserSession, 14, false);
            iBeginTime = _is.Read(iBeginTime, 15, false);
            iPresenterGender = _is.Read(iPresenterGender, 16, false);
            tTransferRoom = (TransferLiveRoomState) _is.Read(tTransferRoom, 17, false);
            iMode = _is.Read(iMode, 18, false);
            iModeV2 = _is.Read(iModeV2, 19, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Display writes each named field at the given indent level, in the same order WriteTo
            // uses.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sPresenterNick, "sPresenterNick");
            _ds.Display(sPresenterAvatarUrl, "sPresenterAvatarUrl");
            _ds.Display(mpContext, "mpContext");
            _ds.Display(iVersion, "iVersion");
            _ds.Display(iCurAction, "iCurAction");
            _ds.Display(sPassword, "sPassword");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(vApplyList, "vApplyList");
            _ds.Display(iState, "iState");
            _ds.Display(iSilence, "iSilence");
            _ds.Display(iActiveTime, "iActiveTime");
            _ds.Display(iLastSyncTime, "iLastSyncTime");
            _ds.Display(mpUserSession, "mpUserSession");
            _ds.Display(iBeginTime, "iBeginTime");
            _ds.Display(iPresenterGender, "iPresenterGender");
            _ds.Display(tTransferRoom, "tTransferRoom");
            _ds.Display(iMode, "iMode");
            _ds.Display(iModeV2, "iModeV2");
        }
    }
}
