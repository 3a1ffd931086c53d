/*
 * Defines Jce messages for changing meeting context and for audio chat room calls: room list, room
 * info, member list, creation info and hall info. Each is a JceStruct with WriteTo, ReadFrom and
 * Display. Every request class opens with a UserId tId at tag 0, a different type from the
 * BizUserId used in the CYLANIA messages, and places its own parameters at ascending tags after
 * it. Responses mostly wrap a list or one nested struct at tag 0, and GetHYAudioChatRoomListRsp
 * adds paging ints at tags 1 and 2. List elements such as HYAudioChatRoomMemberInfo are Jce
 * structs that encode through their own WriteTo and ReadFrom.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 房间身份修改和同步请求
    /// </summary>
    public sealed class ModifyMeetingContextReq : JceStruct
    {
        /// <summary>
        /// A long at tag 1 that defaults to 0 until set.
        /// </summary>
        private long _lSessionId;

        public UserId tId { get; set; }

        public long lSessionId
        {
            get => this._lSessionId;
            set => this._lSessionId = value;
        }

        /// <summary>
        /// mpAddValue and mpDelValue travel as two separate maps at tags 2 and 3. The struct
        /// neither merges them nor checks that a key appears in only one of them.
        /// </summary>
        public Dictionary<String, String> mpAddValue { get; set; }

        public Dictionary<String, String> mpDelValue { get; set; }

        /// <summary>
        /// Writes tId, lSessionId and the two maps at tags 0 to 3, in the order ReadFrom reads them
        /// back.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lSessionId, 1);
            _os.Write(this.mpAddValue, 2);
            _os.Write(this.mpDelValue, 3);
        }

        /// <summary>
        /// The tag order here must equal WriteTo: the two maps are told apart only by tags 2 and 3,
        /// so swapping those numbers would swap their contents.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lSessionId = _is.Read(this.lSessionId, 1, false);
            this.mpAddValue = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpAddValue, 2, false);
            this.mpDelValue = (Dictionary<String, String>)_is.Read<Dictionary<String, String>>(this.mpDelValue, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.lSessionId, "lSessionId");
            _jceDisplayer.Display(this.mpAddValue, "mpAddValue");
            _jceDisplayer.Display(this.mpDelValue, "mpDelValue");
        }
    }

    /// <summary>
    /// 房间身份修改和同步请求返回
    /// </summary>
    public sealed class ModifyMeetingContextRsp : JceStruct
    {
        /// <summary>
        /// Initialized to an empty string, so sMessage is non-null on a new reply even when no
        /// reason is given.
        /// </summary>
        private string _sMessage = "";

        /// <summary>
        /// 错误原因
        /// </summary>
        public string sMessage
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
    /// Two fields: tId at 0 and sRoomId at 1. This is the same layout as GetHYAudioChatRoomInfoReq,
    /// so the two encode alike for equal values.
    /// </summary>
    public sealed class GetHYAudioChatRoomMemberListReq : JceStruct
    {
        private string _sRoomId = "";

        public UserId tId { get; set; }

        public string sRoomId
        {
            get => this._sRoomId;
            set => this._sRoomId = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sRoomId, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.sRoomId = _is.Read(this.sRoomId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.sRoomId, "sRoomId");
        }
    }

    /// <summary>
    /// Holds only a list of HYAudioChatRoomMemberInfo at tag 0. vInfo is null until assigned or
    /// read.
    /// </summary>
    public sealed class GetHYAudioChatRoomMemberListRsp : JceStruct
    {
        public List<HYAudioChatRoomMemberInfo> vInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The list is read under tag 0 as HYAudioChatRoomMemberInfo elements, so changing that
            // class's tags changes how this list decodes.
            this.vInfo = (List<HYAudioChatRoomMemberInfo>)_is.Read<List<HYAudioChatRoomMemberInfo>>(this.vInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.vInfo, "vInfo");
        }
    }

    /// <summary>
    /// Element type of vInfo: lUid at tag 0, then sNick and sAvatarUrl at tags 1 and 2. Both
    /// strings start empty.
    /// </summary>
    public sealed class HYAudioChatRoomMemberInfo : JceStruct
    {
        private long _lUid;

        private String _sNick = "";

        private String _sAvatarUrl = "";

        public long lUid
        {
            get => this._lUid;
            set => this._lUid = value;
        }

        public String sNick
        {
            get => this._sNick;
            set => this._sNick = value;
        }

        public String sAvatarUrl
        {
            get => this._sAvatarUrl;
            set => this._sAvatarUrl = value;
        }

        /// <summary>
        /// Writes the long first and the two strings after it; ReadFrom below uses the same three
        /// tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1, false);
            _os.Write(this.sAvatarUrl, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.lUid, "lUid");
            _jceDisplayer.Display(this.sNick, "sNick");
            _jceDisplayer.Display(this.sAvatarUrl, "sAvatarUrl");
        }
    }

    /// <summary>
    /// Carries tId and an int iRoomType at tag 1. iRoomType is passed through unchanged and
    /// defaults to 0.
    /// </summary>
    internal sealed class GetCreateHYAudioChatRoomInfoReq : JceStruct
    {
        private int _iRoomType;

        public UserId tId { get; set; }

        public int iRoomType
        {
            get => this._iRoomType;
            set => this._iRoomType = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iRoomType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.iRoomType = _is.Read(this.iRoomType, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.iRoomType, "iRoomType");
        }
    }

    /// <summary>
    /// Its only field is vGameList at tag 0, a list of HYAudioChatRoomGameList that stays null
    /// until set or read.
    /// </summary>
    internal sealed class GetCreateHYAudioChatRoomInfoRsp : JceStruct
    {
        public List<HYAudioChatRoomGameList> vGameList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vGameList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vGameList = (List<HYAudioChatRoomGameList>)_is.Read<List<HYAudioChatRoomGameList>>(this.vGameList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.vGameList, "vGameList");
        }
    }

    internal sealed class GetHYAudioChatRoomInfoReq : JceStruct
    {
        private string _sRoomId = "";

        /// <summary>
        /// uid 与登录同
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// 房间id
        /// </summary>
        public string sRoomId
        {
            get => this._sRoomId;
            set => this._sRoomId = value;
        }

        /// <summary>
        /// Same two-tag sequence as GetHYAudioChatRoomMemberListReq.WriteTo: tId, then sRoomId.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sRoomId, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.sRoomId = _is.Read(this.sRoomId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.sRoomId, "sRoomId");
        }
    }

    /// <summary>
    /// Wraps one nested HYAudioChatRoomInfo at tag 0 instead of flat fields, so its contents are
    /// encoded inside that struct.
    /// </summary>
    internal sealed class GetHYAudioChatRoomInfoRsp : JceStruct
    {
        public HYAudioChatRoomInfo tRoomInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tRoomInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tRoomInfo = (HYAudioChatRoomInfo)_is.Read<HYAudioChatRoomInfo>(this.tRoomInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tRoomInfo, "tRoomInfo");
        }
    }

    internal sealed class GetHYAudioChatRoomListReq : JceStruct
    {
        /// <summary>
        /// Defaults to 0, which is below the minimum of 1 noted on iPage. Nothing in this class
        /// adjusts it, so the caller sets it before WriteTo.
        /// </summary>
        private int _iPage;

        private int _iRoomType;

        /// <summary>
        /// uid 与登录同
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// 拉取页数 最低为1
        /// </summary>
        public int iPage
        {
            get => this._iPage;
            set => this._iPage = value;
        }

        public int iRoomType
        {
            get => this._iRoomType;
            set => this._iRoomType = value;
        }

        /// <summary>
        /// Three tags: tId 0, iPage 1, iRoomType 2. ReadFrom reads them in the same order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iPage, 1);
            _os.Write(this.iRoomType, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.iPage = _is.Read(this.iPage, 1, false);
            this.iRoomType = _is.Read(this.iRoomType, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.iPage, "iPage");
            _jceDisplayer.Display(this.iRoomType, "iRoomType");
        }
    }

    /// <summary>
    /// vRoomList at tag 0, followed by iHasMore at 1 and iMaxPage at 2. vRoomList is internal
    /// although the class is public, so only this assembly sees the rooms, while the paging ints
    /// are public.
    /// </summary>
    public sealed class GetHYAudioChatRoomListRsp : JceStruct
    {
        private int _iHasMore;

        private int _iMaxPage;

        /// <summary>
        /// 房间列表
        /// </summary>
        internal List<HYAudioChatRoomListInfo> vRoomList { get; set; }

        /// <summary>
        /// 0：没有下一页，1： 有下一页
        /// </summary>
        public int iHasMore
        {
            get => this._iHasMore;
            set => this._iHasMore = value;
        }

        /// <summary>
        /// 最大页码
        /// </summary>
        public int iMaxPage
        {
            get => this._iMaxPage;
            set => this._iMaxPage = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vRoomList, 0);
            _os.Write(this.iHasMore, 1);
            _os.Write(this.iMaxPage, 2);
        }

        /// <summary>
        /// Restores the list and both paging ints under the tags WriteTo used. The ints start at 0,
        /// so an unread instance reports no next page and a maximum page of 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vRoomList = (List<HYAudioChatRoomListInfo>)_is.Read<List<HYAudioChatRoomListInfo>>(this.vRoomList, 0, false);
            this.iHasMore = _is.Read(this.iHasMore, 1, false);
            this.iMaxPage = _is.Read(this.iMaxPage, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.vRoomList, "vRoomList");
            _jceDisplayer.Display(this.iHasMore, "iHasMore");
            _jceDisplayer.Display(this.iMaxPage, "iMaxPage");
        }
    }

    /// <summary>
    /// 获取首页信息
    /// </summary>
    internal sealed class GetHYAudioHallInfoReq : JceStruct
    {
        /// <summary>
        /// uid 与登录同
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// Only tag 0 is written, because this request carries nothing beyond tId.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId");
        }
    }

    /// <summary>
    /// Its only field is vTypeList at tag 0, a list of HYAudioChatRoomTypeListInfo that stays null
    /// until assigned or read.
    /// </summary>
    internal sealed class GetHYAudioHallInfoRsp : JceStruct
    {
        public List<HYAudioChatRoomTypeListInfo> vTypeList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vTypeList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vTypeList = (List<HYAudioChatRoomTypeListInfo>)_is.Read<List<HYAudioChatRoomTypeListInfo>>(this.vTypeList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.vTypeList, "vTypeList");
        }
    }
}
