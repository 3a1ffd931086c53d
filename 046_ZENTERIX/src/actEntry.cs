/*
 * Message types for a room feature: leaving, modifying, listing and searching rooms, room chat,
 * heartbeats, stream setting, state sync and system notices. Each class is a Wup.Jce.JceStruct
 * that writes its properties under small integer tags in WriteTo, reads them back under the same
 * tags in ReadFrom, and prints them through JceDisplayer in Display. Requests put a UserId at tag
 * 0. Responses and notices carry plain values or nested lists of other types declared here.
 * MARoomInfo, MARoomState and MARoomUser are reused inside MARoomListRsp, MASearchRoomRsp and
 * MARoomStateSyncNotice, and MATag is reused by several of these types.
 */
namespace ZENTERIX{
	/// <summary>
	/// Holds one string at tag 0. MAModifyRoomRsp and MASetStreamRsp have the same wire layout, so
	/// their bytes are interchangeable at the encoding level.
	/// </summary>
	public sealed class MALeaveRoomRsp : Wup.Jce.JceStruct {
		/// <summary>
		/// The string backing fields here start as an empty string, not null. A freshly constructed
		/// instance therefore holds "" for every string property until it is set or read.
		/// </summary>
		private string _sMessage = "";
		public string sMessage {
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		/// <summary>
		/// Writes each property under a fixed tag. A peer must use the same tag for the same field,
		/// so changing a tag number breaks decoding of existing messages.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(sMessage, 0, false);
		}
		/// <summary>
		/// Reads each field under the same tag WriteTo used. The current property value is passed
		/// in as the template for the read, and the false argument marks the field as not required.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			sMessage = _is.Read(sMessage, 0, false);
		}
		/// <summary>
		/// Appends each property to the builder at the given nesting level, labelled with the
		/// property name, in the same order the fields are written.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
		}
		public MALeaveRoomRsp() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Request that sends a full set of editable room settings together with the caller's UserId.
	/// Eight fields use tags 0 through 7.
	/// </summary>
	public sealed class MAModifyRoomReq : Wup.Jce.JceStruct {
		/// <summary>
		/// Auto-properties of struct or list type have no initializer. They stay null on a new
		/// instance until assigned or read.
		/// </summary>
		public UserId tId { get; set; }
		private string _sRoomName = "";
		public string sRoomName {
			get { return _sRoomName; }
			set { _sRoomName = value; }
		}
		private int _iMaxUser ;
		public int iMaxUser {
			get { return _iMaxUser; }
			set { _iMaxUser = value; }
		}
		private string _sPassword = "";
		public string sPassword {
			get { return _sPassword; }
			set { _sPassword = value; }
		}
		/// <summary>
		/// List of MATag entries, the same element type MARoomInfo, MARoomState and MARoomListRsp
		/// use for their tag lists.
		/// </summary>
		public System.Collections.Generic.List<MATag> vTags { get; set; }
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		private string _sAddInfo = "";
		public string sAddInfo {
			get { return _sAddInfo; }
			set { _sAddInfo = value; }
		}
		private int _iRoomForbidFlag ;
		public int iRoomForbidFlag {
			get { return _iRoomForbidFlag; }
			set { _iRoomForbidFlag = value; }
		}
		/// <summary>
		/// Tag numbers belong to each class separately. lRoomId is tag 5 here, but tag 0 in
		/// MARoomInfo and tag 1 in MARoomChatReq, so a field's tag must be looked up in its own
		/// class. A new field should take the next free tag, 8 here, so the existing tags keep
		/// their meaning.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(tId, 0);
			_os.Write(sRoomName, 1, false);
			_os.Write(iMaxUser, 2);
			_os.Write(sPassword, 3, false);
			_os.Write(vTags, 4);
			_os.Write(lRoomId, 5);
			_os.Write(sAddInfo, 6, false);
			_os.Write(iRoomForbidFlag, 7);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			// The cast is needed because Read for a struct-typed value does not return UserId
			// directly. A stream holding a different struct type at tag 0 would make this cast
			// throw.
			tId = (UserId)_is.Read(tId, 0, false);
			sRoomName = _is.Read(sRoomName, 1, false);
			iMaxUser = _is.Read(iMaxUser, 2, false);
			sPassword = _is.Read(sPassword, 3, false);
			// Reading a list also goes through the untyped overload and is cast back to the
			// concrete List<MATag>. The current vTags value is what Read receives as its template.
			vTags = (System.Collections.Generic.List<MATag>)_is.Read(vTags, 4, false);
			lRoomId = _is.Read(lRoomId, 5, false);
			sAddInfo = _is.Read(sAddInfo, 6, false);
			iRoomForbidFlag = _is.Read(iRoomForbidFlag, 7, false);
		}
		/// <summary>
		/// The fields print in tag order, 0 to 7, which makes a dump easy to match against WriteTo.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(sRoomName, "sRoomName");
			_ds.Display(iMaxUser, "iMaxUser");
			_ds.Display(sPassword, "sPassword");
			_ds.Display(vTags, "vTags");
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(sAddInfo, "sAddInfo");
			_ds.Display(iRoomForbidFlag, "iRoomForbidFlag");
		}
		public MAModifyRoomReq() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Response with one string at tag 0.
	/// </summary>
	public sealed class MAModifyRoomRsp : Wup.Jce.JceStruct {
		private string _sMessage = "";
		public string sMessage {
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(sMessage, 0, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			sMessage = _is.Read(sMessage, 0, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
		}
		public MAModifyRoomRsp() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Notice of a single room chat message. It has no UserId, only plain values at tags 0 through
	/// 5: room id, sender id and name, content, time and icon.
	/// </summary>
	public sealed class MARoomChatNotice : Wup.Jce.JceStruct {
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		private long _lSenderUid ;
		public long lSenderUid {
			get { return _lSenderUid; }
			set { _lSenderUid = value; }
		}
		private string _sSenderName = "";
		public string sSenderName {
			get { return _sSenderName; }
			set { _sSenderName = value; }
		}
		private string _sContent = "";
		public string sContent {
			get { return _sContent; }
			set { _sContent = value; }
		}
		/// <summary>
		/// The time travels as a string here and in MARoomChatRsp, while MARoomInfo carries
		/// lCreateTime as a long. A consumer must parse each one by its own type.
		/// </summary>
		private string _sMsgTime = "";
		public string sMsgTime {
			get { return _sMsgTime; }
			set { _sMsgTime = value; }
		}
		private string _sSenderIconUrl = "";
		public string sSenderIconUrl {
			get { return _sSenderIconUrl; }
			set { _sSenderIconUrl = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(lRoomId, 0);
			_os.Write(lSenderUid, 1);
			_os.Write(sSenderName, 2, false);
			_os.Write(sContent, 3, false);
			_os.Write(sMsgTime, 4, false);
			_os.Write(sSenderIconUrl, 5, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			lRoomId = _is.Read(lRoomId, 0, false);
			lSenderUid = _is.Read(lSenderUid, 1, false);
			sSenderName = _is.Read(sSenderName, 2, false);
			sContent = _is.Read(sContent, 3, false);
			sMsgTime = _is.Read(sMsgTime, 4, false);
			sSenderIconUrl = _is.Read(sSenderIconUrl, 5, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(lSenderUid, "lSenderUid");
			_ds.Display(sSenderName, "sSenderName");
			_ds.Display(sContent, "sContent");
			_ds.Display(sMsgTime, "sMsgTime");
			_ds.Display(sSenderIconUrl, "sSenderIconUrl");
		}
		public MARoomChatNotice() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Request to post chat text to a room. It has four fields: UserId at 0, room id at 1, content
	/// at 2 and lIdentifyID at 3.
	/// </summary>
	public sealed class MARoomChatReq : Wup.Jce.JceStruct {
		public UserId tId { get; set; }
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		private string _sContent = "";
		public string sContent {
			get { return _sContent; }
			set { _sContent = value; }
		}
		/// <summary>
		/// Long value written at tag 3. MARoomChatRsp has a property with the same name, but at tag
		/// 1.
		/// </summary>
		private long _lIdentifyID ;
		public long lIdentifyID {
			get { return _lIdentifyID; }
			set { _lIdentifyID = value; }
		}
		/// <summary>
		/// The order of the Write calls follows the tags 0, 1, 2, 3. Each field is still identified
		/// by its tag number, not by its position.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(tId, 0);
			_os.Write(lRoomId, 1);
			_os.Write(sContent, 2, false);
			_os.Write(lIdentifyID, 3);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			tId = (UserId)_is.Read(tId, 0, false);
			lRoomId = _is.Read(lRoomId, 1, false);
			sContent = _is.Read(sContent, 2, false);
			lIdentifyID = _is.Read(lIdentifyID, 3, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(sContent, "sContent");
			_ds.Display(lIdentifyID, "lIdentifyID");
		}
		public MARoomChatReq() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Response to a chat post: a string at tag 0, lIdentifyID at tag 1 and a time string at tag 2.
	/// </summary>
	public sealed class MARoomChatRsp : Wup.Jce.JceStruct {
		private string _sMessage = "";
		public string sMessage {
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		private long _lIdentifyID ;
		public long lIdentifyID {
			get { return _lIdentifyID; }
			set { _lIdentifyID = value; }
		}
		private string _sMsgTime = "";
		public string sMsgTime {
			get { return _sMsgTime; }
			set { _sMsgTime = value; }
		}
		/// <summary>
		/// The tags here do not line up with MARoomChatReq. lIdentifyID is tag 3 there and tag 1
		/// here, so the two classes cannot be decoded as each other.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(sMessage, 0, false);
			_os.Write(lIdentifyID, 1);
			_os.Write(sMsgTime, 2, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			sMessage = _is.Read(sMessage, 0, false);
			lIdentifyID = _is.Read(lIdentifyID, 1, false);
			sMsgTime = _is.Read(sMsgTime, 2, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
			_ds.Display(lIdentifyID, "lIdentifyID");
			_ds.Display(sMsgTime, "sMsgTime");
		}
		public MARoomChatRsp() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Periodic request naming a room, with a string key at tag 2. MARoomStateSyncNotice carries a
	/// string at tag 1 under the similar name sSyncKey.
	/// </summary>
	public sealed class MARoomHeartBeatReq : Wup.Jce.JceStruct {
		public UserId tId { get; set; }
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		private string _sStateSyncKey = "";
		public string sStateSyncKey {
			get { return _sStateSyncKey; }
			set { _sStateSyncKey = value; }
		}
		/// <summary>
		/// sStateSyncKey starts as "" on a new instance, so an unset key is written as an empty
		/// string.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(tId, 0);
			_os.Write(lRoomId, 1);
			_os.Write(sStateSyncKey, 2, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			tId = (UserId)_is.Read(tId, 0, false);
			lRoomId = _is.Read(lRoomId, 1, false);
			sStateSyncKey = _is.Read(sStateSyncKey, 2, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(sStateSyncKey, "sStateSyncKey");
		}
		public MARoomHeartBeatReq() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Heartbeat reply that carries only a room id at tag 0.
	/// </summary>
	public sealed class MARoomHeartBeatRsp : Wup.Jce.JceStruct {
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(lRoomId, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			lRoomId = _is.Read(lRoomId, 0, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(lRoomId, "lRoomId");
		}
		public MARoomHeartBeatRsp() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Room summary with eleven fields at tags 0 through 10. MARoomListRsp and MASearchRoomRsp
	/// return it in lists.
	/// </summary>
	public sealed class MARoomInfo : Wup.Jce.JceStruct {
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		private string _sRoomName = "";
		public string sRoomName {
			get { return _sRoomName; }
			set { _sRoomName = value; }
		}
		private long _lAdminUid ;
		public long lAdminUid {
			get { return _lAdminUid; }
			set { _lAdminUid = value; }
		}
		private int _iMaxUser ;
		public int iMaxUser {
			get { return _iMaxUser; }
			set { _iMaxUser = value; }
		}
		private string _sPassword = "";
		public string sPassword {
			get { return _sPassword; }
			set { _sPassword = value; }
		}
		/// <summary>
		/// Tag list for the room, null on a new instance like the other list properties.
		/// </summary>
		public System.Collections.Generic.List<MATag> vTags { get; set; }
		private int _iUserCount ;
		public int iUserCount {
			get { return _iUserCount; }
			set { _iUserCount = value; }
		}
		/// <summary>
		/// The creation time is a long here, unlike the string time fields in the chat messages.
		/// </summary>
		private long _lCreateTime ;
		public long lCreateTime {
			get { return _lCreateTime; }
			set { _lCreateTime = value; }
		}
		private string _sAdminNick = "";
		public string sAdminNick {
			get { return _sAdminNick; }
			set { _sAdminNick = value; }
		}
		private string _sAdminActUrl = "";
		public string sAdminActUrl {
			get { return _sAdminActUrl; }
			set { _sAdminActUrl = value; }
		}
		private int _iRoomForbidFlag ;
		public int iRoomForbidFlag {
			get { return _iRoomForbidFlag; }
			set { _iRoomForbidFlag = value; }
		}
		/// <summary>
		/// Eleven writes at tags 0 to 10 with no gaps. Removing a field and reusing its tag would
		/// make older readers decode the wrong value into that slot.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(lRoomId, 0);
			_os.Write(sRoomName, 1, false);
			_os.Write(lAdminUid, 2);
			_os.Write(iMaxUser, 3);
			_os.Write(sPassword, 4, false);
			_os.Write(vTags, 5);
			_os.Write(iUserCount, 6);
			_os.Write(lCreateTime, 7);
			_os.Write(sAdminNick, 8, false);
			_os.Write(sAdminActUrl, 9, false);
			_os.Write(iRoomForbidFlag, 10);
		}
		/// <summary>
		/// Reads happen in ascending tag order, matching WriteTo. Each one passes the current
		/// property value and does not require the field.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			lRoomId = _is.Read(lRoomId, 0, false);
			sRoomName = _is.Read(sRoomName, 1, false);
			lAdminUid = _is.Read(lAdminUid, 2, false);
			iMaxUser = _is.Read(iMaxUser, 3, false);
			sPassword = _is.Read(sPassword, 4, false);
			vTags = (System.Collections.Generic.List<MATag>)_is.Read(vTags, 5, false);
			iUserCount = _is.Read(iUserCount, 6, false);
			lCreateTime = _is.Read(lCreateTime, 7, false);
			sAdminNick = _is.Read(sAdminNick, 8, false);
			sAdminActUrl = _is.Read(sAdminActUrl, 9, false);
			iRoomForbidFlag = _is.Read(iRoomForbidFlag, 10, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(sRoomName, "sRoomName");
			_ds.Display(lAdminUid, "lAdminUid");
			_ds.Display(iMaxUser, "iMaxUser");
			_ds.Display(sPassword, "sPassword");
			_ds.Display(vTags, "vTags");
			_ds.Display(iUserCount, "iUserCount");
			_ds.Display(lCreateTime, "lCreateTime");
			_ds.Display(sAdminNick, "sAdminNick");
			_ds.Display(sAdminActUrl, "sAdminActUrl");
			_ds.Display(iRoomForbidFlag, "iRoomForbidFlag");
		}
		public MARoomInfo() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Request for one page of rooms filtered by a tag id string: UserId at 0, sTagId at 1 and
	/// lPageNum at 2.
	/// </summary>
	public sealed class MARoomListReq : Wup.Jce.JceStruct {
		public UserId tId { get; set; }
		private string _sTagId = "";
		public string sTagId {
			get { return _sTagId; }
			set { _sTagId = value; }
		}
		/// <summary>
		/// The page number is a long, written at tag 2. Nothing in this class checks its range.
		/// </summary>
		private long _lPageNum ;
		public long lPageNum {
			get { return _lPageNum; }
			set { _lPageNum = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(tId, 0);
			_os.Write(sTagId, 1, false);
			_os.Write(lPageNum, 2);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			tId = (UserId)_is.Read(tId, 0, false);
			sTagId = _is.Read(sTagId, 1, false);
			lPageNum = _is.Read(lPageNum, 2, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(sTagId, "sTagId");
			_ds.Display(lPageNum, "lPageNum");
		}
		public MARoomListReq() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Page of room results. Tag 0 holds the tag list, tag 1 the MARoomInfo list, tag 2 the current
	/// tag id and tag 3 the has-next-page flag.
	/// </summary>
	public sealed class MARoomListRsp : Wup.Jce.JceStruct {
		public System.Collections.Generic.List<MATag> vTags { get; set; }
		public System.Collections.Generic.List<MARoomInfo> vRooms { get; set; }
		private string _sCurTagId = "";
		public string sCurTagId {
			get { return _sCurTagId; }
			set { _sCurTagId = value; }
		}
		/// <summary>
		/// Unlike bEnter in MASearchRoomResp, which starts false, this flag is initialised to true,
		/// so a freshly built instance reports another page until the flag is set or read.
		/// </summary>
		private bool _bHasNextPage  = true;
		public bool bHasNextPage {
			get { return _bHasNextPage; }
			set { _bHasNextPage = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(vTags, 0);
			_os.Write(vRooms, 1);
			_os.Write(sCurTagId, 2, false);
			_os.Write(bHasNextPage, 3);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			vTags = (System.Collections.Generic.List<MATag>)_is.Read(vTags, 0, false);
			// Each element is a full MARoomInfo with its own tags 0 to 10, nested inside this
			// message's tag 1.
			vRooms = (System.Collections.Generic.List<MARoomInfo>)_is.Read(vRooms, 1, false);
			sCurTagId = _is.Read(sCurTagId, 2, false);
			bHasNextPage = _is.Read(bHasNextPage, 3, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(vTags, "vTags");
			_ds.Display(vRooms, "vRooms");
			_ds.Display(sCurTagId, "sCurTagId");
			_ds.Display(bHasNextPage, "bHasNextPage");
		}
		public MARoomListRsp() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Detailed room snapshot. It adds a member list (vUsers of MARoomUser) and sAddInfo to fields
	/// that are also in MARoomInfo.
	/// </summary>
	public sealed class MARoomState : Wup.Jce.JceStruct {
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		private string _sRoomName = "";
		public string sRoomName {
			get { return _sRoomName; }
			set { _sRoomName = value; }
		}
		private int _iMaxUser ;
		public int iMaxUser {
			get { return _iMaxUser; }
			set { _iMaxUser = value; }
		}
		/// <summary>
		/// Members of the room. Each one is a MARoomUser with a uid, name, avatar and stream name.
		/// </summary>
		public System.Collections.Generic.List<MARoomUser> vUsers { get; set; }
		private long _lAdminUid ;
		public long lAdminUid {
			get { return _lAdminUid; }
			set { _lAdminUid = value; }
		}
		public System.Collections.Generic.List<MATag> vTags { get; set; }
		private string _sPassword = "";
		public string sPassword {
			get { return _sPassword; }
			set { _sPassword = value; }
		}
		private int _iUserCount ;
		public int iUserCount {
			get { return _iUserCount; }
			set { _iUserCount = value; }
		}
		private string _sAddInfo = "";
		public string sAddInfo {
			get { return _sAddInfo; }
			set { _sAddInfo = value; }
		}
		private int _iRoomForbidFlag ;
		public int iRoomForbidFlag {
			get { return _iRoomForbidFlag; }
			set { _iRoomForbidFlag = value; }
		}
		/// <summary>
		/// Fields shared with MARoomInfo use different tags here. For example, lAdminUid is tag 4
		/// here and tag 2 there, and sPassword is tag 6 here and tag 4 there, so the two types do
		/// not share a layout.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(lRoomId, 0);
			_os.Write(sRoomName, 1, false);
			_os.Write(iMaxUser, 2);
			_os.Write(vUsers, 3);
			_os.Write(lAdminUid, 4);
			_os.Write(vTags, 5);
			_os.Write(sPassword, 6, false);
			_os.Write(iUserCount, 7);
			_os.Write(sAddInfo, 8, false);
			_os.Write(iRoomForbidFlag, 9);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			lRoomId = _is.Read(lRoomId, 0, false);
			sRoomName = _is.Read(sRoomName, 1, false);
			iMaxUser = _is.Read(iMaxUser, 2, false);
			// The member list goes through the untyped Read and is cast back to List<MARoomUser>,
			// which means the template element type must be MARoomUser.
			vUsers = (System.Collections.Generic.List<MARoomUser>)_is.Read(vUsers, 3, false);
			lAdminUid = _is.Read(lAdminUid, 4, false);
			vTags = (System.Collections.Generic.List<MATag>)_is.Read(vTags, 5, false);
			sPassword = _is.Read(sPassword, 6, false);
			iUserCount = _is.Read(iUserCount, 7, false);
			sAddInfo = _is.Read(sAddInfo, 8, false);
			iRoomForbidFlag = _is.Read(iRoomForbidFlag, 9, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(sRoomName, "sRoomName");
			_ds.Display(iMaxUser, "iMaxUser");
			_ds.Display(vUsers, "vUsers");
			_ds.Display(lAdminUid, "lAdminUid");
			_ds.Display(vTags, "vTags");
			_ds.Display(sPassword, "sPassword");
			_ds.Display(iUserCount, "iUserCount");
			_ds.Display(sAddInfo, "sAddInfo");
			_ds.Display(iRoomForbidFlag, "iRoomForbidFlag");
		}
		public MARoomState() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Wraps a whole MARoomState at tag 0 together with a sync key string at tag 1.
	/// </summary>
	public sealed class MARoomStateSyncNotice : Wup.Jce.JceStruct {
		public MARoomState tState { get; set; }
		private string _sSyncKey = "";
		public string sSyncKey {
			get { return _sSyncKey; }
			set { _sSyncKey = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			// The nested state is written as one struct value under tag 0. Its own fields keep
			// their tags 0 to 9 inside that value.
			_os.Write(tState, 0);
			_os.Write(sSyncKey, 1, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			// The cast back to MARoomState follows the same pattern as the UserId reads. The
			// existing tState value is passed in as the template.
			tState = (MARoomState)_is.Read(tState, 0, false);
			sSyncKey = _is.Read(sSyncKey, 1, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tState, "tState");
			_ds.Display(sSyncKey, "sSyncKey");
		}
		public MARoomStateSyncNotice() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// One room member entry: a uid at tag 0 and three strings at tags 1 to 3. It is used only as
	/// the element type of MARoomState.vUsers.
	/// </summary>
	public sealed class MARoomUser : Wup.Jce.JceStruct {
		private long _lUid ;
		public long lUid {
			get { return _lUid; }
			set { _lUid = value; }
		}
		private string _sName = "";
		public string sName {
			get { return _sName; }
			set { _sName = value; }
		}
		private string _sAvatar = "";
		public string sAvatar {
			get { return _sAvatar; }
			set { _sAvatar = value; }
		}
		private string _sStreamName = "";
		public string sStreamName {
			get { return _sStreamName; }
			set { _sStreamName = value; }
		}
		/// <summary>
		/// WriteTo and ReadFrom both use tags 0 to 3 in the same order, and Display prints all four
		/// fields under their property names.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(lUid, 0);
			_os.Write(sName, 1, false);
			_os.Write(sAvatar, 2, false);
			_os.Write(sStreamName, 3, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
			sName = _is.Read(sName, 1, false);
			sAvatar = _is.Read(sAvatar, 2, false);
			sStreamName = _is.Read(sStreamName, 3, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(sName, "sName");
			_ds.Display(sAvatar, "sAvatar");
			_ds.Display(sStreamName, "sStreamName");
		}
		public MARoomUser() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Search request that carries a UserId at tag 0 and free text at tag 1.
	/// </summary>
	public sealed class MASearchRoomReq : Wup.Jce.JceStruct {
		public UserId tId { get; set; }
		private string _sText = "";
		public string sText {
			get { return _sText; }
			set { _sText = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(tId, 0);
			_os.Write(sText, 1, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			tId = (UserId)_is.Read(tId, 0, false);
			sText = _is.Read(sText, 1, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(sText, "sText");
		}
		public MASearchRoomReq() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Search result: a list of MARoomInfo at tag 0 and a bool at tag 1.
	/// </summary>
	public sealed class MASearchRoomRsp : Wup.Jce.JceStruct {
		public System.Collections.Generic.List<MARoomInfo> vRooms { get; set; }
		/// <summary>
		/// Starts false on a new instance, in contrast to MARoomListRsp.bHasNextPage, which starts
		/// true.
		/// </summary>
		private bool _bEnter ;
		public bool bEnter {
			get { return _bEnter; }
			set { _bEnter = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(vRooms, 0);
			_os.Write(bEnter, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			vRooms = (System.Collections.Generic.List<MARoomInfo>)_is.Read(vRooms, 0, false);
			bEnter = _is.Read(bEnter, 1, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(vRooms, "vRooms");
			_ds.Display(bEnter, "bEnter");
		}
		public MASearchRoomRsp() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Request that pairs a room id (tag 1) with a stream name string (tag 2), under the caller's
	/// UserId at tag 0. MARoomUser carries a field with the same name, but at its own tag 3.
	/// </summary>
	public sealed class MASetStreamReq : Wup.Jce.JceStruct {
		public UserId tId { get; set; }
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		private string _sStreamName = "";
		public string sStreamName {
			get { return _sStreamName; }
			set { _sStreamName = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(tId, 0);
			_os.Write(lRoomId, 1);
			_os.Write(sStreamName, 2, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			tId = (UserId)_is.Read(tId, 0, false);
			lRoomId = _is.Read(lRoomId, 1, false);
			sStreamName = _is.Read(sStreamName, 2, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(sStreamName, "sStreamName");
		}
		public MASetStreamReq() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Response with one string at tag 0, the same layout as MALeaveRoomRsp and MAModifyRoomRsp.
	/// </summary>
	public sealed class MASetStreamRsp : Wup.Jce.JceStruct {
		private string _sMessage = "";
		public string sMessage {
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(sMessage, 0, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			sMessage = _is.Read(sMessage, 0, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
		}
		public MASetStreamRsp() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Notice with an int type at tag 0, a room id at 1, a user id at 2 and a message string at 3.
	/// No code here interprets the values of iType.
	/// </summary>
	public sealed class MASystemNotice : Wup.Jce.JceStruct {
		private int _iType ;
		public int iType {
			get { return _iType; }
			set { _iType = value; }
		}
		private long _lRoomId ;
		public long lRoomId {
			get { return _lRoomId; }
			set { _lRoomId = value; }
		}
		private long _lUid ;
		public long lUid {
			get { return _lUid; }
			set { _lUid = value; }
		}
		private string _sMessage = "";
		public string sMessage {
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		/// <summary>
		/// The int goes out at tag 0 and the two longs at tags 1 and 2. Changing a property's type
		/// would change its encoding on the wire even if the tag stayed the same.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(iType, 0);
			_os.Write(lRoomId, 1);
			_os.Write(lUid, 2);
			_os.Write(sMessage, 3, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			iType = _is.Read(iType, 0, false);
			lRoomId = _is.Read(lRoomId, 1, false);
			lUid = _is.Read(lUid, 2, false);
			sMessage = _is.Read(sMessage, 3, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iType, "iType");
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(lUid, "lUid");
			_ds.Display(sMessage, "sMessage");
		}
		public MASystemNotice() {}
	};
}
namespace ZENTERIX{
	/// <summary>
	/// Tag descriptor made of four strings at tags 0 to 3, used as list elements by
	/// MAModifyRoomReq, MARoomInfo, MARoomState and MARoomListRsp.
	/// </summary>
	public sealed class MATag : Wup.Jce.JceStruct {
		private string _sId = "";
		public string sId {
			get { return _sId; }
			set { _sId = value; }
		}
		private string _sName = "";
		public string sName {
			get { return _sName; }
			set { _sName = value; }
		}
		private string _sIcon = "";
		public string sIcon {
			get { return _sIcon; }
			set { _sIcon = value; }
		}
		private string _sSelectedIcon = "";
		public string sSelectedIcon {
			get { return _sSelectedIcon; }
			set { _sSelectedIcon = value; }
		}
		/// <summary>
		/// All four strings start as "". An unset tag therefore writes empty strings at every tag
		/// rather than skipping any of them.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os) {
			_os.Write(sId, 0, false);
			_os.Write(sName, 1, false);
			_os.Write(sIcon, 2, false);
			_os.Write(sSelectedIcon, 3, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is) {
			sId = _is.Read(sId, 0, false);
			sName = _is.Read(sName, 1, false);
			sIcon = _is.Read(sIcon, 2, false);
			sSelectedIcon = _is.Read(sSelectedIcon, 3, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level) {
			Wup.Jce.JceDisplayer _ds=new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(sId, "sId");
			_ds.Display(sName, "sName");
			_ds.Display(sIcon, "sIcon");
			_ds.Display(sSelectedIcon, "sSelectedIcon");
		}
		public MATag() {}
	};
}
