/*
 * Holds the state of a meeting session around one presenter: presenter identity, a context map, a
 * per-user session map, an apply list, a transfer-room record and a run of numeric state, time and
 * mode fields. WriteTo emits all nineteen fields by tag, ReadFrom reads the same tags in the same
 * order and Display prints them in that order by name. Tag 3 is not used, so numbering runs 0 to 2
 * and then 4 to 19. Any new field must take an unused tag and be added to all three methods.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 约会状态
	/// </summary>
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
		/// mpContext, vApplyList, mpUserSession and tTransferRoom are auto-properties with no
		/// initializer, so they stay null until set or read. The three string fields differ: they
		/// start empty.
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

		/// <summary>
		/// Keys are longs and values are strings, so ReadFrom casts the generic read result to
		/// Dictionary&lt;long, string&gt; to match.
		/// </summary>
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

		/// <summary>
		/// 写到一个流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lPresenterUid, 0);
			_os.Write(this.sPresenterNick, 1, false);
			_os.Write(this.sPresenterAvatarUrl, 2, false);
			// Tag 4 follows tag 2 directly. ReadFrom skips 3 in the same way, since fields are
			// matched by tag number rather than by position.
			_os.Write(this.mpContext, 4);
			_os.Write(this.iVersion, 5);
			_os.Write(this.iCurAction, 6);
			_os.Write(this.sPassword, 7, false);
			_os.Write(this.lSessionId, 8);
			_os.Write(this.vApplyList, 9);
			_os.Write(this.iState, 10);
			_os.Write(this.iSilence, 11);
			_os.Write(this.iActiveTime, 12);
			_os.Write(this.iLastSyncTime, 13);
			_os.Write(this.mpUserSession, 14);
			_os.Write(this.iBeginTime, 15);
			_os.Write(this.iPresenterGender, 16);
			_os.Write(this.tTransferRoom, 17);
			_os.Write(this.iMode, 18);
			_os.Write(this.iModeV2, 19);
		}

		/// <summary>
		/// 从流中读
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
			this.sPresenterNick = _is.Read(this.sPresenterNick, 1, false);
			this.sPresenterAvatarUrl = _is.Read(this.sPresenterAvatarUrl, 2, false);
			this.mpContext = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mpContext, 4, false);
			this.iVersion = _is.Read(this.iVersion, 5, false);
			this.iCurAction = _is.Read(this.iCurAction, 6, false);
			this.sPassword = _is.Read(this.sPassword, 7, false);
			this.lSessionId = _is.Read(this.lSessionId, 8, false);
			// Collections and nested structs are read through the generic Read and cast back to
			// their declared types; the plain numbers and strings use the typed overloads.
			this.vApplyList = (List<ApplyUser>)_is.Read<List<ApplyUser>>(this.vApplyList, 9, false);
			this.iState = _is.Read(this.iState, 10, false);
			this.iSilence = _is.Read(this.iSilence, 11, false);
			this.iActiveTime = _is.Read(this.iActiveTime, 12, false);
			this.iLastSyncTime = _is.Read(this.iLastSyncTime, 13, false);
			this.mpUserSession = (Dictionary<long, string>)_is.Read<Dictionary<long, string>>(this.mpUserSession, 14, false);
			this.iBeginTime = _is.Read(this.iBeginTime, 15, false);
			this.iPresenterGender = _is.Read(this.iPresenterGender, 16, false);
			// tTransferRoom is read as a nested JCE struct of type TransferLiveRoomState at tag
			// 17.
			this.tTransferRoom = (TransferLiveRoomState)_is.Read<TransferLiveRoomState>(this.tTransferRoom, 17, false);
			this.iMode = _is.Read(this.iMode, 18, false);
			// iModeV2 at tag 19 is the last field and is read last, after iMode at 18.
			this.iModeV2 = _is.Read(this.iModeV2, 19, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			var displayer = new JceDisplayer(_os, _level);
			displayer.Display(this.lPresenterUid, "lPresenterUid");
			displayer.Display(this.sPresenterNick, "sPresenterNick");
			displayer.Display(this.sPresenterAvatarUrl, "sPresenterAvatarUrl");
			displayer.Display(this.mpContext, "mpContext");
			displayer.Display(this.iVersion, "iVersion");
			displayer.Display(this.iCurAction, "iCurAction");
			displayer.Display(this.sPassword, "sPassword");
			displayer.Display(this.lSessionId, "lSessionId");
			// Only the list call names its element type explicitly. For the map and struct fields,
			// the Display overload is chosen from the argument types.
			displayer.Display<ApplyUser>(this.vApplyList, "vApplyList");
			displayer.Display(this.iState, "iState");
			displayer.Display(this.iSilence, "iSilence");
			displayer.Display(this.iActiveTime, "iActiveTime");
			displayer.Display(this.iLastSyncTime, "iLastSyncTime");
			displayer.Display(this.mpUserSession, "mpUserSession");
			displayer.Display(this.iBeginTime, "iBeginTime");
			displayer.Display(this.iPresenterGender, "iPresenterGender");
			displayer.Display(this.tTransferRoom, "tTransferRoom");
			displayer.Display(this.iMode, "iMode");
			displayer.Display(this.iModeV2, "iModeV2");
		}

		/// <summary>
		/// Numeric backing fields all start at 0, so an instance written before being filled sends
		/// zeros for every number.
		/// </summary>
		private long _lPresenterUid;

		private int _iVersion;

		private int _iCurAction;

		private long _lSessionId;

		private int _iState;

		private int _iSilence;

		private int _iActiveTime;

		private int _iLastSyncTime;

		private int _iBeginTime;

		private int _iPresenterGender;

		private int _iMode;

		private int _iModeV2;

		/// <summary>
		/// The presenter nick, avatar url and password strings start empty rather than null.
		/// </summary>
		private string _sPresenterNick = "";

		private string _sPresenterAvatarUrl = "";

		private string _sPassword = "";
	}
}
