/*
 * Holds a snapshot of a meeting's state as exchanged in JCE form. It covers presenter identity and
 * profile, a context map, version and current action, a password and a session id. It also holds a
 * list of ApplyUser entries, state and timing counters, a map from long keys to strings, a
 * TransferLiveRoomState struct and two mode values. WriteTo emits them under tags 0 to 19 with tag
 * 3 unused, ReadFrom reads the same tags back, and Display prints them in the same order.
 */
using Wup.Jce;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace ZENTERIX
{
	public sealed class MeetingStat : JceStruct
	{
		public long lPresenterUid
		{
			get
			{
				return this._lPresenterUid;
			}
			set
			{
				this._lPresenterUid = value;
			}
		}
		public string sPresenterNick
		{
			get
			{
				return this._sPresenterNick;
			}
			set
			{
				this._sPresenterNick = value;
			}
		}
		public string sPresenterAvatarUrl
		{
			get
			{
				return this._sPresenterAvatarUrl;
			}
			set
			{
				this._sPresenterAvatarUrl = value;
			}
		}
		/// <summary>
		/// The four reference-typed members are auto-properties without initializers, so they start
		/// null: mpContext, vApplyList, mpUserSession and tTransferRoom.
		/// </summary>
		public Dictionary<string, string> mpContext
		{
			get;
			set;
		}
		public int iVersion
		{
			get
			{
				return this._iVersion;
			}
			set
			{
				this._iVersion = value;
			}
		}
		public int iCurAction
		{
			get
			{
				return this._iCurAction;
			}
			set
			{
				this._iCurAction = value;
			}
		}
		public string sPassword
		{
			get
			{
				return this._sPassword;
			}
			set
			{
				this._sPassword = value;
			}
		}
		public long lSessionId
		{
			get
			{
				return this._lSessionId;
			}
			set
			{
				this._lSessionId = value;
			}
		}
		public List<ApplyUser> vApplyList
		{
			get;
			set;
		}
		public int iState
		{
			get
			{
				return this._iState;
			}
			set
			{
				this._iState = value;
			}
		}
		public int iSilence
		{
			get
			{
				return this._iSilence;
			}
			set
			{
				this._iSilence = value;
			}
		}
		public int iActiveTime
		{
			get
			{
				return this._iActiveTime;
			}
			set
			{
				this._iActiveTime = value;
			}
		}
		public int iLastSyncTime
		{
			get
			{
				return this._iLastSyncTime;
			}
			set
			{
				this._iLastSyncTime = value;
			}
		}
		public Dictionary<long, string> mpUserSession
		{
			get;
			set;
		}
		public int iBeginTime
		{
			get
			{
				return this._iBeginTime;
			}
			set
			{
				this._iBeginTime = value;
			}
		}
		public int iPresenterGender
		{
			get
			{
				return this._iPresenterGender;
			}
			set
			{
				this._iPresenterGender = value;
			}
		}
		public TransferLiveRoomState tTransferRoom
		{
			get;
			set;
		}
		public int iMode
		{
			get
			{
				return this._iMode;
			}
			set
			{
				this._iMode = value;
			}
		}
		public int iModeV2
		{
			get
			{
				return this._iModeV2;
			}
			set
			{
				this._iModeV2 = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lPresenterUid, 0);
			_os.Write(this.sPresenterNick, 1, false);
			_os.Write(this.sPresenterAvatarUrl, 2, false);
			// Tag 3 is not used by this struct, so mpContext is at tag 4, right after
			// sPresenterAvatarUrl at 2.
			_os.Write((IDictionary)this.mpContext, 4);
			_os.Write(this.iVersion, 5);
			_os.Write(this.iCurAction, 6);
			_os.Write(this.sPassword, 7, false);
			// lSessionId is written as a long under tag 8, between the password at 7 and the apply
			// list at 9.
			_os.Write(this.lSessionId, 8);
			// The list is cast to object, which selects the general Write overload. The maps use
			// the IDictionary overload and the nested struct uses the JceStruct one.
			_os.Write((object)this.vApplyList, 9);
			_os.Write(this.iState, 10);
			_os.Write(this.iSilence, 11);
			_os.Write(this.iActiveTime, 12);
			_os.Write(this.iLastSyncTime, 13);
			_os.Write((IDictionary)this.mpUserSession, 14);
			_os.Write(this.iBeginTime, 15);
			_os.Write(this.iPresenterGender, 16);
			// tTransferRoom is written as a nested struct under tag 17, and its own WriteTo
			// decides its inner fields.
			_os.Write((JceStruct)this.tTransferRoom, 17);
			_os.Write(this.iMode, 18);
			_os.Write(this.iModeV2, 19);
		}
		/// <summary>
		/// Every read is optional and passes the current value in, so ReadFrom can run on a fresh
		/// instance. Any tag missing from the input leaves the default: zero, an empty string, or
		/// null for the four reference members.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
			this.sPresenterNick = _is.Read(this.sPresenterNick, 1, false);
			this.sPresenterAvatarUrl = _is.Read(this.sPresenterAvatarUrl, 2, false);
			this.mpContext = (Dictionary<string, string>)_is.Read(this.mpContext, 4, false);
			this.iVersion = _is.Read(this.iVersion, 5, false);
			this.iCurAction = _is.Read(this.iCurAction, 6, false);
			this.sPassword = _is.Read(this.sPassword, 7, false);
			this.lSessionId = _is.Read(this.lSessionId, 8, false);
			// Collection and struct reads return object, hence the casts to List<ApplyUser>,
			// Dictionary<long, string> and TransferLiveRoomState.
			this.vApplyList = (List<ApplyUser>)_is.Read(this.vApplyList, 9, false);
			this.iState = _is.Read(this.iState, 10, false);
			this.iSilence = _is.Read(this.iSilence, 11, false);
			this.iActiveTime = _is.Read(this.iActiveTime, 12, false);
			this.iLastSyncTime = _is.Read(this.iLastSyncTime, 13, false);
			// mpUserSession is keyed by long, unlike mpContext, which maps strings to strings.
			this.mpUserSession = (Dictionary<long, string>)_is.Read(this.mpUserSession, 14, false);
			this.iBeginTime = _is.Read(this.iBeginTime, 15, false);
			this.iPresenterGender = _is.Read(this.iPresenterGender, 16, false);
			this.tTransferRoom = (TransferLiveRoomState)_is.Read(this.tTransferRoom, 17, false);
			this.iMode = _is.Read(this.iMode, 18, false);
			this.iModeV2 = _is.Read(this.iModeV2, 19, false);
		}
		/// <summary>
		/// Display order matches tag order, so text dumps follow the same sequence as the wire
		/// layout.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lPresenterUid, "lPresenterUid");
			jceDisplayer.Display(this.sPresenterNick, "sPresenterNick");
			jceDisplayer.Display(this.sPresenterAvatarUrl, "sPresenterAvatarUrl");
			jceDisplayer.Display(this.mpContext, "mpContext");
			jceDisplayer.Display(this.iVersion, "iVersion");
			jceDisplayer.Display(this.iCurAction, "iCurAction");
			jceDisplayer.Display(this.sPassword, "sPassword");
			jceDisplayer.Display(this.lSessionId, "lSessionId");
			jceDisplayer.Display(this.vApplyList, "vApplyList");
			jceDisplayer.Display(this.iState, "iState");
			jceDisplayer.Display(this.iSilence, "iSilence");
			jceDisplayer.Display(this.iActiveTime, "iActiveTime");
			jceDisplayer.Display(this.iLastSyncTime, "iLastSyncTime");
			jceDisplayer.Display(this.mpUserSession, "mpUserSession");
			jceDisplayer.Display(this.iBeginTime, "iBeginTime");
			jceDisplayer.Display(this.iPresenterGender, "iPresenterGender");
			jceDisplayer.Display(this.tTransferRoom, "tTransferRoom");
			jceDisplayer.Display(this.iMode, "iMode");
			jceDisplayer.Display(this.iModeV2, "iModeV2");
		}
		/// <summary>
		/// These are the backing fields for the explicit scalar and string properties, each
		/// starting at zero or an empty string.
		/// </summary>
		private long _lPresenterUid = 0L;
		private string _sPresenterNick = "";
		private string _sPresenterAvatarUrl = "";
		private int _iVersion = 0;
		private int _iCurAction = 0;
		private string _sPassword = "";
		private long _lSessionId = 0L;
		private int _iState = 0;
		private int _iSilence = 0;
		private int _iActiveTime = 0;
		private int _iLastSyncTime = 0;
		private int _iBeginTime = 0;
		private int _iPresenterGender = 0;
		private int _iMode = 0;
		private int _iModeV2 = 0;
	}
}
