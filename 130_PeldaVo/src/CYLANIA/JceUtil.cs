/*
 * Defines the chat-room messages (create, edit, join, leave, kick) and a per-member record. Each
 * one is a JceStruct that moves its properties to and from a Jce stream by numbered tag. Every
 * class keeps the same contract: WriteTo emits each field under its tag, ReadFrom reads the same
 * tags back into the same properties, and Display prints them by property name. Most requests open
 * with a BizUserId tId at tag 0, then sAppId at tag 1, and sRoomId at tag 2 once a room exists.
 * The tag numbers define the wire layout, so the other side must use the same numbering for every
 * field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
    /// <summary>
    /// Carries tId at tag 0, sAppId at tag 1 and the string map mpRoomData at tag 2.
    /// CreateChatRoomRsp puts its mpRoomData at tag 1, so the same-named map does not share a tag
    /// across the pair.
    /// </summary>
    internal sealed class CreateChatRoomReq : JceStruct
    {
        /// <summary>
        /// Starts as an empty string, so sAppId is non-null on a new instance and ReadFrom has a
        /// non-null current value to pass in. tId and mpRoomData have no initializer and stay null
        /// until assigned or read.
        /// </summary>
        private String _sAppId = "";

        public BizUserId tId { get; set; }

        public String sAppId
        {
            get => this._sAppId;
            set => this._sAppId = value;
        }

        public Dictionary<String, String> mpRoomData { get; set; }

        /// <summary>
        /// Writes tags 0, 1 and 2 in ascending order, and ReadFrom reads the same three. A new
        /// field should take the next free tag, 3, in both methods, rather than renumber existing
        /// ones that a peer already decodes.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.mpRoomData, 2);
        }

        /// <summary>
        /// Each read passes the property's current value together with its tag, and the returned
        /// value replaces the property, so the object is filled in place. The tags here must equal
        /// those in WriteTo or a written value is not picked up by the intended property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (BizUserId)_is.Read<BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read(this.sAppId, 1, false);
            this.mpRoomData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpRoomData, 2, false);
        }

        /// <summary>
        /// Builds a JceDisplayer over the given StringBuilder and indentation level and appends
        /// each field under its property name. It only formats output and leaves the struct
        /// unchanged.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.sAppId, "sAppId");
            _jceDisplayer.Display(this.mpRoomData, "mpRoomData");
        }
    }

    /// <summary>
    /// Holds sRoomId at tag 0, mpRoomData at tag 1 and sMessage at tag 2. Both strings are
    /// initialized to empty, so they are non-null before any read.
    /// </summary>
    internal sealed class CreateChatRoomRsp : JceStruct
    {
        private String _sRoomId = "";

        private String _sMessage = "";

        public String sRoomId
        {
            get => this._sRoomId;
            set => this._sRoomId = value;
        }

        public Dictionary<String, String> mpRoomData { get; set; }

        public String sMessage
        {
            get => this._sMessage;
            set => this._sMessage = value;
        }

        /// <summary>
        /// Order matches ReadFrom below: the room id, then the map, then the message text, at tags
        /// 0, 1, 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sRoomId, 0, false);
            _os.Write(this.mpRoomData, 1);
            _os.Write(this.sMessage, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sRoomId = _is.Read(this.sRoomId, 0, false);
            this.mpRoomData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpRoomData, 1, false);
            this.sMessage = _is.Read(this.sMessage, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.sRoomId, "sRoomId");
            _jceDisplayer.Display(this.mpRoomData, "mpRoomData");
            _jceDisplayer.Display(this.sMessage, "sMessage");
        }
    }

    /// <summary>
    /// Same layout as CreateChatRoomReq through tag 1. It then inserts sRoomId at tag 2 and moves
    /// the map, here named mpEditRoomData, to tag 3.
    /// </summary>
    internal sealed class EditChatRoomReq : JceStruct
    {
        private String _sAppId = "";

        private String _sRoomId = "";

        public BizUserId tId { get; set; }

        public String sAppId
        {
            get => this._sAppId;
            set => this._sAppId = value;
        }

        public String sRoomId
        {
            get => this._sRoomId;
            set => this._sRoomId = value;
        }

        public Dictionary<String, String> mpEditRoomData { get; set; }

        /// <summary>
        /// Four tagged writes, 0 to 3. Keep them aligned with ReadFrom, which reads the same tags
        /// into the same properties in the same order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.sRoomId, 2, false);
            _os.Write(this.mpEditRoomData, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (BizUserId)_is.Read<BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read(this.sAppId, 1, false);
            this.sRoomId = _is.Read(this.sRoomId, 2, false);
            this.mpEditRoomData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpEditRoomData, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.sAppId, "sAppId");
            _jceDisplayer.Display(this.sRoomId, "sRoomId");
            _jceDisplayer.Display(this.mpEditRoomData, "mpEditRoomData");
        }
    }

    /// <summary>
    /// Only two fields: mpEditRoomData at tag 0 and sMessage at tag 1. Unlike the request, it
    /// carries no room id, so the map moves down to tag 0.
    /// </summary>
    internal sealed class EditChatRoomRsp : JceStruct
    {
        private String _sMessage = "";

        public Dictionary<String, String> mpEditRoomData { get; set; }

        public String sMessage
        {
            get => this._sMessage;
            set => this._sMessage = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.mpEditRoomData, 0);
            _os.Write(this.sMessage, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.mpEditRoomData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpEditRoomData, 0, false);
            this.sMessage = _is.Read(this.sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.mpEditRoomData, "mpEditRoomData");
            _jceDisplayer.Display(this.sMessage, "sMessage");
        }
    }

    /// <summary>
    /// Identifies a member by a long lUid at tag 0 rather than by a BizUserId, followed by the
    /// string map mpData at tag 1.
    /// </summary>
    internal sealed class JoinChatRoomNotice : JceStruct
    {
        /// <summary>
        /// A long defaults to 0, so a new notice carries 0 until lUid is set or read.
        /// </summary>
        private long _lUid;

        public long lUid
        {
            get => this._lUid;
            set => this._lUid = value;
        }

        public Dictionary<String, String> mpData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.mpData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.mpData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.lUid, "lUid");
            _jceDisplayer.Display(this.mpData, "mpData");
        }
    }

    /// <summary>
    /// Tag layout equals EditChatRoomReq: tId 0, sAppId 1, sRoomId 2, map 3. Only the map's
    /// property name differs, so the two types encode identically for equal contents.
    /// </summary>
    internal sealed class JoinChatRoomReq : JceStruct
    {
        private String _sAppId = "";

        private String _sRoomId = "";

        public BizUserId tId { get; set; }

        public String sAppId
        {
            get => this._sAppId;
            set => this._sAppId = value;
        }

        public String sRoomId
        {
            get => this._sRoomId;
            set => this._sRoomId = value;
        }

        public Dictionary<String, String> mpData { get; set; }

        /// <summary>
        /// Same four-tag sequence as EditChatRoomReq.WriteTo. Changing a tag here changes only this
        /// message.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.sRoomId, 2, false);
            _os.Write(this.mpData, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (BizUserId)_is.Read<BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read(this.sAppId, 1, false);
            this.sRoomId = _is.Read(this.sRoomId, 2, false);
            this.mpData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpData, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.sAppId, "sAppId");
            _jceDisplayer.Display(this.sRoomId, "sRoomId");
            _jceDisplayer.Display(this.mpData, "mpData");
        }
    }

    /// <summary>
    /// Puts sMessage first at tag 0 and mpData at tag 1, the reverse of EditChatRoomRsp, where the
    /// map is at 0 and the message at 1.
    /// </summary>
    internal sealed class JoinChatRoomRsp : JceStruct
    {
        private String _sMessage = "";

        public String sMessage
        {
            get => this._sMessage;
            set => this._sMessage = value;
        }

        public Dictionary<String, String> mpData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.mpData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.mpData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.sMessage, "sMessage");
            _jceDisplayer.Display(this.mpData, "mpData");
        }
    }

    /// <summary>
    /// The widest request here, with six tags 0 to 5: tId, sAppId, sRoomId, a long lUid, the map
    /// mpData and the string sLeaveNoticeMes.
    /// </summary>
    internal sealed class KickRoomMemberReq : JceStruct
    {
        private String _sAppId = "";

        private String _sRoomId = "";

        /// <summary>
        /// Written at tag 3, between sRoomId and mpData. It defaults to 0 until set.
        /// </summary>
        private long _lUid;

        private String _sLeaveNoticeMes = "";

        public BizUserId tId { get; set; }

        public String sAppId
        {
            get => this._sAppId;
            set => this._sAppId = value;
        }

        public String sRoomId
        {
            get => this._sRoomId;
            set => this._sRoomId = value;
        }

        public long lUid
        {
            get => this._lUid;
            set => this._lUid = value;
        }

        public Dictionary<String, String> mpData { get; set; }

        public String sLeaveNoticeMes
        {
            get => this._sLeaveNoticeMes;
            set => this._sLeaveNoticeMes = value;
        }

        /// <summary>
        /// The strings use the three-argument Write overload, while tId, lUid and mpData use the
        /// two-argument one. ReadFrom reads the same six tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.sRoomId, 2, false);
            _os.Write(this.lUid, 3);
            _os.Write(this.mpData, 4);
            _os.Write(this.sLeaveNoticeMes, 5, false);
        }

        /// <summary>
        /// Reads tags 0 to 5 in the order WriteTo writes them. A new field would take tag 6 in both
        /// methods, leaving the existing tags as they are.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (BizUserId)_is.Read<BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read(this.sAppId, 1, false);
            this.sRoomId = _is.Read(this.sRoomId, 2, false);
            this.lUid = _is.Read(this.lUid, 3, false);
            this.mpData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpData, 4, false);
            this.sLeaveNoticeMes = _is.Read(this.sLeaveNoticeMes, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.sAppId, "sAppId");
            _jceDisplayer.Display(this.sRoomId, "sRoomId");
            _jceDisplayer.Display(this.lUid, "lUid");
            _jceDisplayer.Display(this.mpData, "mpData");
            _jceDisplayer.Display(this.sLeaveNoticeMes, "sLeaveNoticeMes");
        }
    }

    /// <summary>
    /// A single-field reply with sMessage at tag 0, the same shape as LeaveChatRoomRsp and
    /// ModifyMeetingContextRsp.
    /// </summary>
    internal sealed class KickRoomMemberRsp : JceStruct
    {
        private String _sMessage = "";

        public String sMessage
        {
            get => this._sMessage;
            set => this._sMessage = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }

        /// <summary>
        /// With one field, Display calls the displayer directly instead of keeping it in a local;
        /// the output has the same form as the multi-field classes.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sMessage, "sMessage");
        }
    }

    /// <summary>
    /// Begins with the JoinChatRoomNotice layout (lUid at 0, mpData at 1), then adds an int iType
    /// at tag 2 and sMessage at tag 3. The first two tags therefore decode the same way in both
    /// notices.
    /// </summary>
    internal sealed class LeaveChatRoomNotice : JceStruct
    {
        private long _lUid;

        /// <summary>
        /// Defaults to 0. Nothing in this class gives its values a meaning; it is only carried at
        /// tag 2.
        /// </summary>
        private int _iType;

        private String _sMessage = "";

        public long lUid
        {
            get => this._lUid;
            set => this._lUid = value;
        }

        public Dictionary<String, String> mpData { get; set; }

        public int iType
        {
            get => this._iType;
            set => this._iType = value;
        }

        public String sMessage
        {
            get => this._sMessage;
            set => this._sMessage = value;
        }

        /// <summary>
        /// Four writes in tag order 0 to 3, the long first and the string last; ReadFrom mirrors
        /// this sequence.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.mpData, 1);
            _os.Write(this.iType, 2);
            _os.Write(this.sMessage, 3, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.mpData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpData, 1, false);
            this.iType = _is.Read(this.iType, 2, false);
            this.sMessage = _is.Read(this.sMessage, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.lUid, "lUid");
            _jceDisplayer.Display(this.mpData, "mpData");
            _jceDisplayer.Display(this.iType, "iType");
            _jceDisplayer.Display(this.sMessage, "sMessage");
        }
    }

    /// <summary>
    /// Same first three tags as JoinChatRoomReq but without a map, so it stops at tag 2.
    /// </summary>
    internal sealed class LeaveChatRoomReq : JceStruct
    {
        private String _sAppId = "";

        private String _sRoomId = "";

        public BizUserId tId { get; set; }

        public String sAppId
        {
            get => this._sAppId;
            set => this._sAppId = value;
        }

        public String sRoomId
        {
            get => this._sRoomId;
            set => this._sRoomId = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.sRoomId, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (BizUserId)_is.Read<BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read(this.sAppId, 1, false);
            this.sRoomId = _is.Read(this.sRoomId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.sAppId, "sAppId");
            _jceDisplayer.Display(this.sRoomId, "sRoomId");
        }
    }

    /// <summary>
    /// Same single-tag shape as KickRoomMemberRsp: sMessage at tag 0, starting as an empty string.
    /// </summary>
    internal sealed class LeaveChatRoomRsp : JceStruct
    {
        private String _sMessage = "";

        public String sMessage
        {
            get => this._sMessage;
            set => this._sMessage = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sMessage, "sMessage");
        }
    }

    /// <summary>
    /// Record of one member: lUid at tag 0, lHeartbeatTime at tag 1 and mpMemberData at tag 2. Both
    /// longs default to 0 and the map to null.
    /// </summary>
    internal sealed class RoomMemberInfo : JceStruct
    {
        private long _lUid;

        /// <summary>
        /// Stored and sent as a raw long. Nothing in this class converts or checks it, so it keeps
        /// whatever unit the sender used.
        /// </summary>
        private long _lHeartbeatTime;

        public long lUid
        {
            get => this._lUid;
            set => this._lUid = value;
        }

        public long lHeartbeatTime
        {
            get => this._lHeartbeatTime;
            set => this._lHeartbeatTime = value;
        }

        public Dictionary<String, String> mpMemberData { get; set; }

        /// <summary>
        /// Two long writes, then the map. ReadFrom mirrors this order with tags 0, 1 and 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lHeartbeatTime, 1);
            _os.Write(this.mpMemberData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lHeartbeatTime = _is.Read(this.lHeartbeatTime, 1, false);
            this.mpMemberData = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpMemberData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.lUid, "lUid");
            _jceDisplayer.Display(this.lHeartbeatTime, "lHeartbeatTime");
            _jceDisplayer.Display(this.mpMemberData, "mpMemberData");
        }
    }
}
