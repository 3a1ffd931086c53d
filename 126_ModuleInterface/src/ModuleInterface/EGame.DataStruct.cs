/*
 * Declares the messages that modules pass to each other, each a JceStruct with a few typed fields.
 * Every type follows the same pattern: WriteTo writes each field into a JceOutputStream under a
 * fixed numeric tag, ReadFrom reads the same tags back, and Display writes the fields by name into
 * a StringBuilder for dumps and logs. The tag numbers, not the property names, identify a field on
 * the wire, so sender and receiver must agree on each tag and its type. GetActionsRsp and
 * JiaoYouStreamNotice hold lists of other structs from this file, Action and JiaoYouStreamInfo.
 */
using ModuleInterface;
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
    /// <summary>
    /// Carries an action code, a context string and an opaque byte payload under tags 0, 1 and 2.
    /// ActionRsp has the same tags and types, so bytes written by one can be read into the other.
    /// </summary>
    public sealed class ActionReq : JceStruct
    {
        public int iAction { get; set; } //操作类型
        //行为上下文拼接字段
        private string _actionContext = "";
        public string actionContext
        {
            get { return this._actionContext; }
            set { this._actionContext = value; }
        }
        //参数
        public List<byte> param { get; set; }
        /// <summary>
        /// Writes the fields in ascending tag order. ReadFrom must use the same tag for each field
        /// or a round trip will not restore them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAction, 0);
            _os.Write(this.actionContext, 1);
            _os.Write(this.param, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value and false, which marks the field as optional. If
            // the tag is missing from the stream, that value comes back unchanged, so the field
            // keeps its default.
            this.iAction = _is.Read(this.iAction, 0, false);
            this.actionContext = _is.Read(this.actionContext, 1, false);
            // The list overload of Read returns object, so the result is cast back to List<byte>.
            this.param = (List<byte>)_is.Read(this.param, 2, false);
        }
        /// <summary>
        /// JceDisplayer writes each value with its label at the given indent level, in the same
        /// order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.iAction, "iAction");
            h.Display(this.actionContext, "actionContext");
            h.Display(this.param, "param");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Response side of ActionReq. It has the same three tags and types, so the layout of an action
    /// message is the same in both directions.
    /// </summary>
    public sealed class ActionRsp : JceStruct
    {
        //请求类型
        public int iAction { get; set; }
        //行为上下文拼接字段
        private string _actionContext = "";
        public string actionContext
        {
            get { return this._actionContext; }
            set { this._actionContext = value; }
        }
        //返回
        public List<byte> param { get; set; }
        /// <summary>
        /// Tag order 0, 1, 2 matches ActionReq.WriteTo.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAction, 0);
            _os.Write(this.actionContext, 1);
            _os.Write(this.param, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iAction = _is.Read(this.iAction, 0, false);
            this.actionContext = _is.Read(this.actionContext, 1, false);
            // The list read returns object and is cast back to the byte list type.
            this.param = (List<byte>)_is.Read(this.param, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.iAction, "iAction");
            h.Display(this.actionContext, "actionContext");
            h.Display(this.param, "param");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// A one-field request: only iAction is written, under tag 0. The auto-property has no
    /// initializer, so it starts at 0.
    /// </summary>
    public sealed class GetActionsReq : JceStruct
    {
        public int iAction { get; set; } //请求类型

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAction, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The read is optional: a stream without tag 0 leaves iAction at its current value.
            this.iAction = _is.Read(this.iAction, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.iAction, "iAction");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Pairs the request type under tag 0 with a list of Action entries under tag 1.
    /// </summary>
    public sealed class GetActionsRsp : JceStruct
    {
        //请求类型
        public int iAction { get; set; }
        //行为集合
        public List<Action> actions { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAction, 0);
            // The cast to object sends the list through the general Write overload, which handles
            // lists whose elements are JceStructs.
            _os.Write((object)this.actions, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iAction = _is.Read(this.iAction, 0, false);
            // The general Read returns object, so the result is cast back to List<Action>. The
            // list stays null if tag 1 is absent and it was null before.
            this.actions = (List<Action>)_is.Read(this.actions, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.iAction, "iAction");
            h.Display(this.actions, "actions");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// One action entry: a context string, a description, a hover notice and three icon paths. All
    /// six fields are strings that start empty and use tags 0 to 5 in declaration order.
    /// </summary>
    public sealed class Action : JceStruct
    {
        //动作字符串
        private string _actionContext = "";
        public string actionContext
        {
            get { return this._actionContext; }
            set { this._actionContext = value; }
        }

        //描述字符串
        private string _strDesc = "";
        public string strDesc
        {
            get { return this._strDesc; }
            set { this._strDesc = value; }
        }

        //悬浮提示字符串
        private string _strHoverNotice = "";
        public string strHoverNotice
        {
            get { return this._strHoverNotice; }
            set { this._strHoverNotice = value; }
        }

        //图片1路径
        private string _icoPath = "";
        public string icoPath
        {
            get { return this._icoPath; }
            set { this._icoPath = value; }
        }

        //图片2路径
        private string _icoPathHover = "";
        public string icoPathHover
        {
            get { return this._icoPathHover; }
            set { this._icoPathHover = value; }
        }

        //图片3路径
        private string _icoPathPress = "";
        public string icoPathPress
        {
            get { return this._icoPathPress; }
            set { this._icoPathPress = value; }
        }
        /// <summary>
        /// Tags 0 to 5 follow declaration order. A new field needs a new tag, because renumbering
        /// an existing one breaks any peer that still uses the old numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.actionContext, 0);
            _os.Write(this.strDesc, 1);
            _os.Write(this.strHoverNotice, 2);
            _os.Write(this.icoPath, 3);
            _os.Write(this.icoPathHover, 4);
            _os.Write(this.icoPathPress, 5);
        }
        /// <summary>
        /// All six reads are optional, so a partial message leaves each missing string at its
        /// current value, which is empty on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.actionContext = _is.Read(this.actionContext, 0, false);
            this.strDesc = _is.Read(this.strDesc, 1, false);
            this.strHoverNotice = _is.Read(this.strHoverNotice, 2, false);
            this.icoPath = _is.Read(this.icoPath, 3, false);
            this.icoPathHover = _is.Read(this.icoPathHover, 4, false);
            this.icoPathPress = _is.Read(this.icoPathPress, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.actionContext, "actionContext");
            h.Display(this.strDesc, "strDesc");
            h.Display(this.strHoverNotice, "strHoverNotice");
            h.Display(this.icoPath, "icoPath");
            h.Display(this.icoPathHover, "icoPathHover");
            h.Display(this.icoPathPress, "icoPathPress");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Carries the ids that place a viewer or stream: source type, game id, user id, sub and main
    /// channel, room, lYYIM, and a flag for whether video is present. Every id starts at 0.
    /// </summary>
    public sealed class ChangeTemplate : JceStruct
    {
        //来源类型
        private long _lSourceType = 0;
        public long lSourceType
        {
            get { return this._lSourceType; }
            set { this._lSourceType = value; }
        }
        //游戏id ,如果是视频，则为0
        private long _lGameId = 0;
        public long lGameId
        {
            get { return this._lGameId; }
            set { this._lGameId = value; }
        }
        /// <summary>
        /// Has no comment of its own, but it is the user id written under tag 3.
        /// </summary>
        private long _lUid = 0;
        public long lUid
        {
            get { return this._lUid; }
            set { this._lUid = value; }
        }
        //子频道
        private long _lTid = 0;
        public long lTid
        {
            get { return this._lTid; }
            set { this._lTid = value; }
        }
        //主频道
        private long _lSid = 0;
        public long lSid
        {
            get { return this._lSid; }
            set { this._lSid = value; }
        }
        //房间号
        private long _lRoomId = 0;
        public long lRoomId
        {
            get { return this._lRoomId; }
            set { this._lRoomId = value; }
        }
        private long _lYYIM = 0;
        public long lYYIM
        {
            get { return this._lYYIM; }
            set { this._lYYIM = value; }
        }
        //是否有视频
        private bool _bHasVideo = true;
        public bool bHasVideo
        {
            get { return this._bHasVideo; }
            set { this._bHasVideo = value; }
        }
        /// <summary>
        /// Tag 2 is never written or read: lGameId uses tag 1 and lUid jumps to tag 3. Jce tags may
        /// have gaps, but a peer must use this same numbering, for example lRoomId at tag 6.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lSourceType, 0);
            _os.Write(this.lGameId, 1);
            _os.Write(this.lUid, 3);
            _os.Write(this.lTid, 4);
            _os.Write(this.lSid, 5);
            _os.Write(this.lRoomId, 6);
            _os.Write(this.lYYIM, 7);
            _os.Write(this.bHasVideo, 8);
        }
        /// <summary>
        /// Reads the same tags as WriteTo, including the gap at 2. A value sent under tag 2 is not
        /// picked up by any field here.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lSourceType = _is.Read(this.lSourceType, 0, false);
            this.lGameId = _is.Read(this.lGameId, 1, false);
            this.lUid = _is.Read(this.lUid, 3, false);
            this.lTid = _is.Read(this.lTid, 4, false);
            this.lSid = _is.Read(this.lSid, 5, false);
            this.lRoomId = _is.Read(this.lRoomId, 6, false);
            this.lYYIM = _is.Read(this.lYYIM, 7, false);
            this.bHasVideo = _is.Read(this.bHasVideo, 8, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.lSourceType, "lSourceType");
            h.Display(this.lGameId, "lGameId");
            h.Display(this.lUid, "lUid");
            h.Display(this.lTid, "lTid");
            h.Display(this.lSid, "lSid");
            h.Display(this.lRoomId, "lRoomId");
            h.Display(this.lYYIM, "lYYIM");
            h.Display(this.bHasVideo, "bHasVideo");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// A request holding one integer, iRet, under tag 0, with default 0.
    /// </summary>
    public sealed class GiftHistoryReq : JceStruct
    {
        private int _iRet = 0;
        public int iRet
        {
            get { return this._iRet; }
            set { this._iRet = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.iRet, "iRet");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// A context string, a value string and an integer type under tags 0 to 2. DeviceGuid uses the
    /// same first two tags and types, so its bytes read as a BeginLiveReq whose iType stays at its
    /// default.
    /// </summary>
    public sealed class BeginLiveReq : JceStruct
    {
        private string _context = "";
        public string context
        {
            get { return this._context; }
            set { this._context = value; }
        }
        //值
        private string _value = "";
        public string value
        {
            get { return this._value; }
            set { this._value = value; }
        }
        private int _iType = 0;
        public int iType
        {
            get { return this._iType; }
            set { this._iType = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.context, 0);
            _os.Write(this.value, 1);
            _os.Write(this.iType, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Optional reads: a missing tag leaves context and value empty and iType 0 on a new
            // instance.
            this.context = _is.Read(this.context, 0, false);
            this.value = _is.Read(this.value, 1, false);
            this.iType = _is.Read(this.iType, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.context, "context");
            h.Display(this.value, "value");
            h.Display(this.iType, "iType");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Live room settings: a title, an announcement text and a room state code. The property names
    /// tittle and liveAnnoucement are also the labels passed to Display, so dumps show them spelled
    /// that way.
    /// </summary>
    public sealed class LiveRoomParam : JceStruct
    {
        //小标题
        private string _tittle = "";
        public string tittle
        {
            get { return this._tittle; }
            set { this._tittle = value; }
        }
        //公告
        private string _liveAnnoucement = "";
        public string liveAnnoucement
        {
            get { return this._liveAnnoucement; }
            set { this._liveAnnoucement = value; }
        }
        //直播间状态
        private int _iState = 0;
        public int iState
        {
            get { return this._iState; }
            set { this._iState = value; }
        }
        /// <summary>
        /// Strings go under tags 0 and 1 and the state under tag 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tittle, 0);
            _os.Write(this.liveAnnoucement, 1);
            _os.Write(this.iState, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tittle = _is.Read(this.tittle, 0, false);
            this.liveAnnoucement = _is.Read(this.liveAnnoucement, 1, false);
            this.iState = _is.Read(this.iState, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.tittle, "tittle");
            h.Display(this.liveAnnoucement, "liveAnnoucement");
            h.Display(this.iState, "iState");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Holds a single state code under tag 0. OnTvGameActionReq and LoginState have the same wire
    /// layout, so the bytes alone do not tell these types apart.
    /// </summary>
    public sealed class JiaoyouRoomPkState : JceStruct
    {
        //状态
        private int _iState = 0;
        public int iState
        {
            get { return this._iState; }
            set { this._iState = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.iState, "iState");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// A context and value string pair under tags 0 and 1, both empty by default.
    /// </summary>
    public sealed class DeviceGuid : JceStruct
    {
        private string _context = "";
        public string context
        {
            get { return this._context; }
            set { this._context = value; }
        }
        //值
        private string _value = "";
        public string value
        {
            get { return this._value; }
            set { this._value = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.context, 0);
            _os.Write(this.value, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.context = _is.Read(this.context, 0, false);
            this.value = _is.Read(this.value, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.context, "context");
            h.Display(this.value, "value");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// A single integer iState under tag 0, default 0, with no comment giving its codes.
    /// </summary>
    public sealed class OnTvGameActionReq : JceStruct
    {
        private int _iState = 0;
        public int iState
        {
            get { return this._iState; }
            set { this._iState = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.iState, "iState");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Game state reply: state code, cool-down time, current user count and message count under
    /// tags 0 to 3. iCoolTime is declared long, so it can hold values beyond the int range used for
    /// the two counts.
    /// </summary>
    public sealed class OnTvGameStateRsp : JceStruct
    {
        //状态
        private int _iState = 0;
        public int iState
        {
            get { return this._iState; }
            set { this._iState = value; }
        }
        //冷却时间
        private long _iCoolTime = 0;
        public long iCoolTime
        {
            get { return this._iCoolTime; }
            set { this._iCoolTime = value; }
        }
        //当前人数
        private int _iUserCount = 0;
        public int iUserCount
        {
            get { return this._iUserCount; }
            set { this._iUserCount = value; }
        }
        //留言数
        private int _iMsgCount = 0;
        public int iMsgCount
        {
            get { return this._iMsgCount; }
            set { this._iMsgCount = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
            _os.Write(this.iCoolTime, 1);
            _os.Write(this.iUserCount, 2);
            _os.Write(this.iMsgCount, 3);
        }
        /// <summary>
        /// All four reads are optional: missing tags leave the current values, which are all 0 on a
        /// new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
            this.iCoolTime = _is.Read(this.iCoolTime, 1, false);
            this.iUserCount = _is.Read(this.iUserCount, 2, false);
            this.iMsgCount = _is.Read(this.iMsgCount, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.iState, "iState");
            h.Display(this.iCoolTime, "iCoolTime");
            h.Display(this.iUserCount, "iUserCount");
            h.Display(this.iMsgCount, "iMsgCount");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Reports a module's initialisation state code under tag 0 and its version string under tag 1.
    /// </summary>
    public sealed class ModuleInitState : JceStruct
    {
        private int _iState = 0;
        public int iState
        {
            get { return this._iState; }
            set { this._iState = value; }
        }
        //版本
        private string _sVersion = "";
        public string sVersion
        {
            get { return this._sVersion; }
            set { this._sVersion = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
            _os.Write(this.sVersion, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
            this.sVersion = _is.Read(this.sVersion, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.iState, "iState");
            h.Display(this.sVersion, "sVersion");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Its one field uses an auto-property initializer of 0, so a new instance reads as state 0
    /// until set or read.
    /// </summary>
    public sealed class LoginState: JceStruct
    {
        public int state { get; set; } = 0; //0未登录，1登录
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.state, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.state = _is.Read(this.state, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.state, "state");
        }   
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Requests a token of the kind given by tokenType under tag 0, which defaults to 0.
    /// </summary>
    public sealed class GetToken : JceStruct
    {
        //获取token类型
        private int _tokenType = 0;
        public int tokenType
        {
            get { return this._tokenType; }
            set { this._tokenType = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tokenType, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tokenType = _is.Read(this.tokenType, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tokenType, "tokenType");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Reply to starting a live session: a return code at tag 0, a session id at tag 1 and a
    /// message string at tag 2. All are 0 or empty until set.
    /// </summary>
    public sealed class BeginLiveRsp : JceStruct
    {
        //返回码
        private int _iCode = 0;
        public int iCode
        {
            get { return this._iCode; }
            set { this._iCode = value; }
        }
        private long _lSessionId = 0;
        public long lSessionId
        {
            get { return this._lSessionId; }
            set { this._lSessionId = value; }
        }
        //异常提示
        private string _msg = "";
        public string msg
        {
            get { return this._msg; }
            set { this._msg = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
            _os.Write(this.lSessionId, 1);
            _os.Write(this.msg, 2);
        }
        /// <summary>
        /// Optional reads: if the stream lacks lSessionId, it stays 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
            this.lSessionId = _is.Read(this.lSessionId, 1, false);
            this.msg = _is.Read(this.msg, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.iCode, "iCode");
            h.Display(this.lSessionId, "lSessionId");
            h.Display(this.msg, "msg");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// One entry in JiaoYouStreamNotice.vStream: a user id, a nickname and a video stream id under
    /// tags 0 to 2.
    /// </summary>
    public sealed class JiaoYouStreamInfo : JceStruct
    {
        //用户id
        private long _lUid = 0;
        public long lUid
        {
            get { return this._lUid; }
            set { this._lUid = value; }
        }
        //用户昵称
        private string _sNick = "";
        public string sNick
        {
            get { return this._sNick; }
            set { this._sNick = value; }
        }
        //视频流id
        private string _sStream = "";
        public string sStream
        {
            get { return this._sStream; }
            set { this._sStream = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1);
            _os.Write(this.sStream, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sStream = _is.Read(this.sStream, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer h = new JceDisplayer(_os, _level);
            h.Display(this.lUid, "lUid");
            h.Display(this.sNick, "sNick");
            h.Display(this.sStream, "sStream");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Wraps a list of JiaoYouStreamInfo under tag 0. The list is null until assigned or read.
    /// </summary>
    public sealed class JiaoYouStreamNotice : JceStruct
    {
        public List<JiaoYouStreamInfo> vStream { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object uses the general Write overload, which serializes a list of
            // JceStruct elements.
            _os.Write((object)this.vStream, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The read result is object and is cast back to List<JiaoYouStreamInfo>. If tag 0 is
            // absent, the current value, possibly null, is kept.
            this.vStream = (List<JiaoYouStreamInfo>)_is.Read(this.vStream, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.vStream, "vStream");
        }
    }
}

namespace ModuleInterface
{
    /// <summary>
    /// Carries a single on or off flag under tag 0. The backing field starts as true, so a new
    /// instance means enabled.
    /// </summary>
    public sealed class EnableFunction : JceStruct
    {
        //开启1：关闭0
        private bool _bEnale = true;
        public bool bEnale
        {
            get { return this._bEnale; }
            set { this._bEnale = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bEnale, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The read is optional: a message without tag 0 keeps the current flag, which is true
            // on a fresh instance.
            this.bEnale = _is.Read(this.bEnale, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.bEnale, "bEnale");
        }
    }
}
