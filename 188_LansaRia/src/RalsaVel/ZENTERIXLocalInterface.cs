/*
 * Message records for a local audio interface, each a JceStruct that turns its fields into tagged
 * values on a Jce stream and back. WriteTo emits every field with a fixed tag number, ReadFrom
 * reads the same tags back into the properties, and Display writes the fields with their names
 * into a StringBuilder for debug output. Sender and receiver must agree on each tag number and
 * field type, because fields are matched by tag rather than by name. Some records nest others:
 * RoomMemberUpdate and MoreStreamsInfo hold lists of stream records, and SelectDevice holds a
 * DeviceItem.
 */
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Start-up request carrying an app id, three long ids, a token, a guid and a flag; the flag
	/// starts true, so a caller that never sets it sends true.
	/// </summary>
	public sealed class InitAudioEvr : JceStruct {
		private int _iAppId;

		public int iAppId {
			set { _iAppId = value; }
			get { return _iAppId; }
		}

		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private long _lTid;

		public long lTid {
			set { _lTid = value; }
			get { return _lTid; }
		}

		private long _lSid;

		public long lSid {
			set { _lSid = value; }
			get { return _lSid; }
		}

		/// <summary>
		/// String fields start as empty strings rather than null, so a freshly built record can be
		/// written without setting them first.
		/// </summary>
		private string _sToken = "";

		public string sToken {
			set { _sToken = value; }
			get { return _sToken; }
		}

		private string _sGuid = "";

		public string sGuid {
			set { _sGuid = value; }
			get { return _sGuid; }
		}

		private bool _bIsTestEvr = true;

		public bool bIsTestEvr {
			set { _bIsTestEvr = value; }
			get { return _bIsTestEvr; }
		}

		/// <summary>
		/// Tags 0 through 6 follow declaration order; changing a tag number here without changing
		/// ReadFrom and the peer breaks the wire format.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iAppId, 0);
			_os.Write(lUid, 1);
			_os.Write(lTid, 2);
			_os.Write(lSid, 3);
			_os.Write(sToken, 4, false);
			_os.Write(sGuid, 5, false);
			_os.Write(bIsTestEvr, 6);
		}

		/// <summary>
		/// Each read passes the field's current value and false for the required flag, so a message
		/// that lacks a tag is accepted and the field falls back to that value; for example, if tag
		/// 6 is absent, bIsTestEvr on a new instance stays true.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			iAppId = _is.Read(iAppId, 0, false);
			lUid = _is.Read(lUid, 1, false);
			lTid = _is.Read(lTid, 2, false);
			lSid = _is.Read(lSid, 3, false);
			sToken = _is.Read(sToken, 4, false);
			sGuid = _is.Read(sGuid, 5, false);
			bIsTestEvr = _is.Read(bIsTestEvr, 6, false);
		}

		/// <summary>
		/// Writes each field under its own name at the given nesting level, in tag order, so the
		/// dump lines up with the wire layout.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iAppId, "iAppId");
			_ds.Display(lUid, "lUid");
			_ds.Display(lTid, "lTid");
			_ds.Display(lSid, "lSid");
			_ds.Display(sToken, "sToken");
			_ds.Display(sGuid, "sGuid");
			_ds.Display(bIsTestEvr, "bIsTestEvr");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Room-level start-up record: app id and user id as in InitAudioEvr, then a single room id, a
	/// token and a guid, with no flag.
	/// </summary>
	public sealed class InitEvr : JceStruct {
		private int _iAppId;

		public int iAppId {
			set { _iAppId = value; }
			get { return _iAppId; }
		}

		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private long _lRoomId;

		public long lRoomId {
			set { _lRoomId = value; }
			get { return _lRoomId; }
		}

		private string _sToken = "";

		public string sToken {
			set { _sToken = value; }
			get { return _sToken; }
		}

		private string _sGuid = "";

		public string sGuid {
			set { _sGuid = value; }
			get { return _sGuid; }
		}

		/// <summary>
		/// Tag numbers are local to each record: sToken is tag 3 here but tag 4 in InitAudioEvr, so
		/// the bytes of one cannot be read as the other.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iAppId, 0);
			_os.Write(lUid, 1);
			_os.Write(lRoomId, 2);
			_os.Write(sToken, 3, false);
			_os.Write(sGuid, 4, false);
		}

		/// <summary>
		/// Reads tags 0 to 4 with the same numbers WriteTo uses; a missing string tag leaves the
		/// empty-string default in place on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			iAppId = _is.Read(iAppId, 0, false);
			lUid = _is.Read(lUid, 1, false);
			lRoomId = _is.Read(lRoomId, 2, false);
			sToken = _is.Read(sToken, 3, false);
			sGuid = _is.Read(sGuid, 4, false);
		}

		/// <summary>
		/// Same field order as the tags, for logging.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iAppId, "iAppId");
			_ds.Display(lUid, "lUid");
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(sToken, "sToken");
			_ds.Display(sGuid, "sGuid");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Single-integer result record carrying only tag 0; the record itself gives no meaning to
	/// particular code values.
	/// </summary>
	public sealed class InitEvrState : JceStruct {
		private int _iCode;

		public int iCode {
			set { _iCode = value; }
			get { return _iCode; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iCode, 0);
		}

		/// <summary>
		/// When tag 0 is absent, iCode keeps its current value, which is 0 on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			iCode = _is.Read(iCode, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iCode, "iCode");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Pairs a result code with a stream name at tags 0 and 1.
	/// </summary>
	public sealed class InitStreamOk : JceStruct {
		private int _iCode;

		public int iCode {
			set { _iCode = value; }
			get { return _iCode; }
		}

		private string _sStreamName = "";

		public string sStreamName {
			set { _sStreamName = value; }
			get { return _sStreamName; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iCode, 0);
			_os.Write(sStreamName, 1, false);
		}

		/// <summary>
		/// The name defaults to empty, so a message without tag 1 leaves sStreamName empty rather
		/// than null on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			iCode = _is.Read(iCode, 0, false);
			sStreamName = _is.Read(sStreamName, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iCode, "iCode");
			_ds.Display(sStreamName, "sStreamName");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Join request whose tags 0 to 4 have the same types and order as InitEvr, followed by stream
	/// name, nickname and a flag at tags 5 to 7.
	/// </summary>
	public sealed class JoinRoomArgs : JceStruct {
		private int _iAppId;

		public int iAppId {
			set { _iAppId = value; }
			get { return _iAppId; }
		}

		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private long _lRoomId;

		public long lRoomId {
			set { _lRoomId = value; }
			get { return _lRoomId; }
		}

		private string _sToken = "";

		public string sToken {
			set { _sToken = value; }
			get { return _sToken; }
		}

		private string _sGuid = "";

		public string sGuid {
			set { _sGuid = value; }
			get { return _sGuid; }
		}

		private string _sStreamName = "";

		public string sStreamName {
			set { _sStreamName = value; }
			get { return _sStreamName; }
		}

		private string _sNick = "";

		public string sNick {
			set { _sNick = value; }
			get { return _sNick; }
		}

		/// <summary>
		/// Starts true, so unless a caller clears it, tag 7 is written as true.
		/// </summary>
		private bool _bForbid = true;

		public bool bForbid {
			set { _bForbid = value; }
			get { return _bForbid; }
		}

		/// <summary>
		/// Calls follow tag numbers 0 to 7 in order and must stay in step with ReadFrom below and
		/// with the peer's layout.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iAppId, 0);
			_os.Write(lUid, 1);
			_os.Write(lRoomId, 2);
			_os.Write(sToken, 3, false);
			_os.Write(sGuid, 4, false);
			_os.Write(sStreamName, 5, false);
			_os.Write(sNick, 6, false);
			_os.Write(bForbid, 7);
		}

		/// <summary>
		/// A message from a sender that knows only tags 0 to 4 still reads: the later fields keep
		/// their defaults, such as bForbid staying true on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			iAppId = _is.Read(iAppId, 0, false);
			lUid = _is.Read(lUid, 1, false);
			lRoomId = _is.Read(lRoomId, 2, false);
			sToken = _is.Read(sToken, 3, false);
			sGuid = _is.Read(sGuid, 4, false);
			sStreamName = _is.Read(sStreamName, 5, false);
			sNick = _is.Read(sNick, 6, false);
			bForbid = _is.Read(bForbid, 7, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iAppId, "iAppId");
			_ds.Display(lUid, "lUid");
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(sToken, "sToken");
			_ds.Display(sGuid, "sGuid");
			_ds.Display(sStreamName, "sStreamName");
			_ds.Display(sNick, "sNick");
			_ds.Display(bForbid, "bForbid");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Carries only an integer code under tag 0, the same layout as InitEvrState and WinNotice, so
	/// only the record type used to read it tells these apart.
	/// </summary>
	public sealed class LeaveRoomArgs : JceStruct {
		private int _iCode;

		public int iCode {
			set { _iCode = value; }
			get { return _iCode; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iCode, 0);
		}

		public override void ReadFrom(JceInputStream _is) {
			iCode = _is.Read(iCode, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iCode, "iCode");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Wraps a list of StreamInfo records under tag 0.
	/// </summary>
	public sealed class MoreStreamsInfo : JceStruct {
		/// <summary>
		/// Has no initializer, so it is null until a caller assigns a list or ReadFrom fills it.
		/// </summary>
		public List<StreamInfo> vStreamsInfo { get; set; }

		public override void WriteTo(JceOutputStream _os) {
			// The cast to object selects the general Write overload, which is the one that accepts
			// a list.
			_os.Write((object)vStreamsInfo, 0);
		}

		public override void ReadFrom(JceInputStream _is) {
			// The current list is handed in as the template and the result is cast back to
			// List<StreamInfo>; the cast throws if the stream produces some other type.
			vStreamsInfo = (List<StreamInfo>)_is.Read(vStreamsInfo, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vStreamsInfo, "vStreamsInfo");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Reports a result code for one user's stream: user id at tag 0, code at tag 1, stream name at
	/// tag 2.
	/// </summary>
	public sealed class PushStreamState : JceStruct {
		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private int _iCode;

		public int iCode {
			set { _iCode = value; }
			get { return _iCode; }
		}

		private string _sStreamName = "";

		public string sStreamName {
			set { _sStreamName = value; }
			get { return _sStreamName; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
			_os.Write(iCode, 1);
			_os.Write(sStreamName, 2, false);
		}

		/// <summary>
		/// Reads back the three tags in the same numbering WriteTo uses.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
			iCode = _is.Read(iCode, 1, false);
			sStreamName = _is.Read(sStreamName, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(iCode, "iCode");
			_ds.Display(sStreamName, "sStreamName");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Holds two lists of RoomStreamInfo, named for added streams under tag 0 and removed streams
	/// under tag 1; both lists start null.
	/// </summary>
	public sealed class RoomMemberUpdate : JceStruct {
		public List<RoomStreamInfo> vAddStreams { get; set; }

		public List<RoomStreamInfo> vDelStreams { get; set; }

		/// <summary>
		/// Both lists go through the object overload, each under its own tag.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write((object)vAddStreams, 0);
			_os.Write((object)vDelStreams, 1);
		}

		/// <summary>
		/// Each list is read on its own, so a message may carry one list and leave the other at its
		/// current value.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			vAddStreams = (List<RoomStreamInfo>)_is.Read(vAddStreams, 0, false);
			vDelStreams = (List<RoomStreamInfo>)_is.Read(vDelStreams, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vAddStreams, "vAddStreams");
			_ds.Display(vDelStreams, "vDelStreams");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Describes one stream by user id, stream name and nickname; StreamInfo uses the same tags 0
	/// to 2 for the same fields and adds two flags.
	/// </summary>
	public sealed class RoomStreamInfo : JceStruct {
		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private string _sStreamName = "";

		public string sStreamName {
			set { _sStreamName = value; }
			get { return _sStreamName; }
		}

		private string _sNick = "";

		public string sNick {
			set { _sNick = value; }
			get { return _sNick; }
		}

		/// <summary>
		/// User id first at tag 0, then the two strings at tags 1 and 2.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
			_os.Write(sStreamName, 1, false);
			_os.Write(sNick, 2, false);
		}

		public override void ReadFrom(JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
			sStreamName = _is.Read(sStreamName, 1, false);
			sNick = _is.Read(sNick, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(sStreamName, "sStreamName");
			_ds.Display(sNick, "sNick");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Pairs a device type number at tag 0 with a nested DeviceItem record at tag 1.
	/// </summary>
	public sealed class SelectDevice : JceStruct {
		private int _deviceType;

		public int deviceType {
			set { _deviceType = value; }
			get { return _deviceType; }
		}

		/// <summary>
		/// No initializer, so it is null until set or read.
		/// </summary>
		public DeviceItem sItem { get; set; }

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(deviceType, 0);
			// The cast to JceStruct selects the overload that writes a nested record under tag 1.
			_os.Write((JceStruct)sItem, 1);
		}

		public override void ReadFrom(JceInputStream _is) {
			deviceType = _is.Read(deviceType, 0, false);
			// The existing sItem is passed as the template and the result is cast back to
			// DeviceItem.
			sItem = (DeviceItem)_is.Read(sItem, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(deviceType, "deviceType");
			_ds.Display(sItem, "sItem");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Start-up parameters: a window handle held as a long, a pipe name, a user id and a client
	/// type number.
	/// </summary>
	public sealed class StartArgs : JceStruct {
		/// <summary>
		/// Held in a long, which is wide enough for a handle from either a 32-bit or a 64-bit
		/// process.
		/// </summary>
		private long _hWnd;

		public long hWnd {
			set { _hWnd = value; }
			get { return _hWnd; }
		}

		private string _sPipeName = "";

		public string sPipeName {
			set { _sPipeName = value; }
			get { return _sPipeName; }
		}

		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private int _iHyAudioClientType;

		public int iHyAudioClientType {
			set { _iHyAudioClientType = value; }
			get { return _iHyAudioClientType; }
		}

		/// <summary>
		/// Tags run 0, 1, 2 and then 4, with no tag 3 written; ReadFrom uses the same numbers, so a
		/// peer must also place the client type at tag 4.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(hWnd, 0);
			_os.Write(sPipeName, 1, false);
			_os.Write(lUid, 2);
			_os.Write(iHyAudioClientType, 4);
		}

		/// <summary>
		/// Reads the same four tags, including the jump from 2 to 4.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			hWnd = _is.Read(hWnd, 0, false);
			sPipeName = _is.Read(sPipeName, 1, false);
			lUid = _is.Read(lUid, 2, false);
			iHyAudioClientType = _is.Read(iHyAudioClientType, 4, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(hWnd, "hWnd");
			_ds.Display(sPipeName, "sPipeName");
			_ds.Display(lUid, "lUid");
			_ds.Display(iHyAudioClientType, "iHyAudioClientType");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Carries only a user id under tag 0.
	/// </summary>
	public sealed class StopStream : JceStruct {
		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
		}

		public override void ReadFrom(JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Extends the RoomStreamInfo layout with mute and pusher flags at tags 3 and 4.
	/// </summary>
	public sealed class StreamInfo : JceStruct {
		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private string _sStreamName = "";

		public string sStreamName {
			set { _sStreamName = value; }
			get { return _sStreamName; }
		}

		private string _sNick = "";

		public string sNick {
			set { _sNick = value; }
			get { return _sNick; }
		}

		/// <summary>
		/// Both flags start true, so a new record sends true for each unless a caller clears them,
		/// and ReadFrom keeps true when a tag is absent.
		/// </summary>
		private bool _bMute = true;

		public bool bMute {
			set { _bMute = value; }
			get { return _bMute; }
		}

		private bool _bIsPusher = true;

		public bool bIsPusher {
			set { _bIsPusher = value; }
			get { return _bIsPusher; }
		}

		/// <summary>
		/// Tags 0 to 2 match RoomStreamInfo field for field; the flags follow.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
			_os.Write(sStreamName, 1, false);
			_os.Write(sNick, 2, false);
			_os.Write(bMute, 3);
			_os.Write(bIsPusher, 4);
		}

		public override void ReadFrom(JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
			sStreamName = _is.Read(sStreamName, 1, false);
			sNick = _is.Read(sNick, 2, false);
			bMute = _is.Read(bMute, 3, false);
			bIsPusher = _is.Read(bIsPusher, 4, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(sStreamName, "sStreamName");
			_ds.Display(sNick, "sNick");
			_ds.Display(bMute, "bMute");
			_ds.Display(bIsPusher, "bIsPusher");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Per-user counters for one stream: played, lost and discarded frame counts and a duration,
	/// each a 32-bit int under tags 1 to 4 after the user id at tag 0.
	/// </summary>
	public sealed class UserAudioStreamQualityStatistics : JceStruct {
		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private int _playFrameCount;

		public int playFrameCount {
			set { _playFrameCount = value; }
			get { return _playFrameCount; }
		}

		private int _lossFrameCount;

		public int lossFrameCount {
			set { _lossFrameCount = value; }
			get { return _lossFrameCount; }
		}

		private int _discardFrameCount;

		public int discardFrameCount {
			set { _discardFrameCount = value; }
			get { return _discardFrameCount; }
		}

		private int _duration;

		public int duration {
			set { _duration = value; }
			get { return _duration; }
		}

		/// <summary>
		/// The counts are written exactly as set; this record neither derives ratios nor checks for
		/// negative values.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
			_os.Write(playFrameCount, 1);
			_os.Write(lossFrameCount, 2);
			_os.Write(discardFrameCount, 3);
			_os.Write(duration, 4);
		}

		/// <summary>
		/// Each counter left out of the message keeps its current value, 0 on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
			playFrameCount = _is.Read(playFrameCount, 1, false);
			lossFrameCount = _is.Read(lossFrameCount, 2, false);
			discardFrameCount = _is.Read(discardFrameCount, 3, false);
			duration = _is.Read(duration, 4, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(playFrameCount, "playFrameCount");
			_ds.Display(lossFrameCount, "lossFrameCount");
			_ds.Display(discardFrameCount, "discardFrameCount");
			_ds.Display(duration, "duration");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Same fields and tags as PushStreamState (user id 0, code 1, stream name 2); the two records
	/// differ only in type.
	/// </summary>
	public sealed class UserAudioStreamState : JceStruct {
		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private int _iCode;

		public int iCode {
			set { _iCode = value; }
			get { return _iCode; }
		}

		private string _sStreamName = "";

		public string sStreamName {
			set { _sStreamName = value; }
			get { return _sStreamName; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
			_os.Write(iCode, 1);
			_os.Write(sStreamName, 2, false);
		}

		public override void ReadFrom(JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
			iCode = _is.Read(iCode, 1, false);
			sStreamName = _is.Read(sStreamName, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(iCode, "iCode");
			_ds.Display(sStreamName, "sStreamName");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// User id at tag 0 followed by a state integer and a volume-strength integer at tags 1 and 2;
	/// the record sets no range on either.
	/// </summary>
	public sealed class UserSpeeakState : JceStruct {
		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private int _iState;

		public int iState {
			set { _iState = value; }
			get { return _iState; }
		}

		private int _iVolumeStrength;

		public int iVolumeStrength {
			set { _iVolumeStrength = value; }
			get { return _iVolumeStrength; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
			_os.Write(iState, 1);
			_os.Write(iVolumeStrength, 2);
		}

		/// <summary>
		/// Reads in the same tag order as WriteTo; absent values stay at their current values.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
			iState = _is.Read(iState, 1, false);
			iVolumeStrength = _is.Read(iVolumeStrength, 2, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(iState, "iState");
			_ds.Display(iVolumeStrength, "iVolumeStrength");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Pairs a user id at tag 0 with a volume integer at tag 1; no range is enforced here.
	/// </summary>
	public sealed class UserVolume : JceStruct {
		private long _lUid;

		public long lUid {
			set { _lUid = value; }
			get { return _lUid; }
		}

		private int _iVolume;

		public int iVolume {
			set { _iVolume = value; }
			get { return _iVolume; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
			_os.Write(iVolume, 1);
		}

		/// <summary>
		/// A missing volume tag leaves iVolume at its current value, 0 on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			lUid = _is.Read(lUid, 0, false);
			iVolume = _is.Read(iVolume, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(iVolume, "iVolume");
		}
	}
}
namespace RalsaVel {
	using System.Collections.Generic;
	using Wup.Jce;

	/// <summary>
	/// Carries a single integer code under tag 0, the same layout as InitEvrState and
	/// LeaveRoomArgs.
	/// </summary>
	public sealed class WinNotice : JceStruct {
		private int _iCode;

		public int iCode {
			set { _iCode = value; }
			get { return _iCode; }
		}

		/// <summary>
		/// Only tag 0 is written, so this record's bytes are indistinguishable from those of the
		/// other single-code records.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iCode, 0);
		}

		public override void ReadFrom(JceInputStream _is) {
			iCode = _is.Read(iCode, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iCode, "iCode");
		}
	}
}
