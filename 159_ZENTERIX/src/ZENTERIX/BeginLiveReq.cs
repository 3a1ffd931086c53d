/*
 * Describes a request to start a live stream as a Jce struct of 23 fields on tags 0 through 22.
 * The fields are a nested UserId, stream and game settings held as ints and longs, several
 * strings, and a string-to-string map. WriteTo serialises them in tag order, ReadFrom fills them
 * back from an input stream using the same tags, and Display prints each one with its property
 * name as the label. Most properties wrap private fields that start at zero or an empty string,
 * but tId and mMiscInfo are auto-properties with no initializer and so begin as null.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class BeginLiveReq : JceStruct
	{
		/// <summary>
		/// This auto-property has no initializer, so it is null on a new instance until it is set
		/// or filled by ReadFrom. It is written first, under tag 0.
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}
		public int iPopupFlags
		{
			get
			{
				return this._iPopupFlags;
			}
			set
			{
				this._iPopupFlags = value;
			}
		}
		public int iBandWidth
		{
			get
			{
				return this._iBandWidth;
			}
			set
			{
				this._iBandWidth = value;
			}
		}
		public int iResolution
		{
			get
			{
				return this._iResolution;
			}
			set
			{
				this._iResolution = value;
			}
		}
		public int iPresentType
		{
			get
			{
				return this._iPresentType;
			}
			set
			{
				this._iPresentType = value;
			}
		}
		public int iGameId
		{
			get
			{
				return this._iGameId;
			}
			set
			{
				this._iGameId = value;
			}
		}
		public int iIsCdnSupport
		{
			get
			{
				return this._iIsCdnSupport;
			}
			set
			{
				this._iIsCdnSupport = value;
			}
		}
		public long lTopSid
		{
			get
			{
				return this._lTopSid;
			}
			set
			{
				this._lTopSid = value;
			}
		}
		public long lSubSid
		{
			get
			{
				return this._lSubSid;
			}
			set
			{
				this._lSubSid = value;
			}
		}
		public int iNewGameId
		{
			get
			{
				return this._iNewGameId;
			}
			set
			{
				this._iNewGameId = value;
			}
		}
		public string sNickName
		{
			get
			{
				return this._sNickName;
			}
			set
			{
				this._sNickName = value;
			}
		}
		public string sLiveDesc
		{
			get
			{
				return this._sLiveDesc;
			}
			set
			{
				this._sLiveDesc = value;
			}
		}
		public int iShortChannel
		{
			get
			{
				return this._iShortChannel;
			}
			set
			{
				this._iShortChannel = value;
			}
		}
		public int iBitRate
		{
			get
			{
				return this._iBitRate;
			}
			set
			{
				this._iBitRate = value;
			}
		}
		public int iFrameRate
		{
			get
			{
				return this._iFrameRate;
			}
			set
			{
				this._iFrameRate = value;
			}
		}
		public int iSourceType
		{
			get
			{
				return this._iSourceType;
			}
			set
			{
				this._iSourceType = value;
			}
		}
		public int iCodecType
		{
			get
			{
				return this._iCodecType;
			}
			set
			{
				this._iCodecType = value;
			}
		}
		public int iScreenType
		{
			get
			{
				return this._iScreenType;
			}
			set
			{
				this._iScreenType = value;
			}
		}
		public long lLiveCompatibleFlag
		{
			get
			{
				return this._lLiveCompatibleFlag;
			}
			set
			{
				this._lLiveCompatibleFlag = value;
			}
		}
		/// <summary>
		/// This is also an auto-property with no initializer, so it is null until assigned.
		/// ReadFrom passes that null as its fallback for tag 19.
		/// </summary>
		public Dictionary<string, string> mMiscInfo
		{
			get;
			set;
		}
		public string sGPSInfo
		{
			get
			{
				return this._sGPSInfo;
			}
			set
			{
				this._sGPSInfo = value;
			}
		}
		public long lMultiStreamFlag
		{
			get
			{
				return this._lMultiStreamFlag;
			}
			set
			{
				this._lMultiStreamFlag = value;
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
		public override void WriteTo(JceOutputStream _os)
		{
			// The nested UserId goes out as a struct under tag 0, and the remaining calls follow
			// in strictly increasing tag order. ReadFrom reads in the same ascending order, so a
			// new field should take the next free tag and be added at the matching place in both
			// methods.
			_os.Write(this.tId, 0);
			_os.Write(this.iPopupFlags, 1);
			_os.Write(this.iBandWidth, 2);
			_os.Write(this.iResolution, 3);
			_os.Write(this.iPresentType, 4);
			_os.Write(this.iGameId, 5);
			_os.Write(this.iIsCdnSupport, 6);
			_os.Write(this.lTopSid, 7);
			_os.Write(this.lSubSid, 8);
			_os.Write(this.iNewGameId, 9);
			_os.Write(this.sNickName, 10, false);
			_os.Write(this.sLiveDesc, 11, false);
			_os.Write(this.iShortChannel, 12);
			_os.Write(this.iBitRate, 13);
			_os.Write(this.iFrameRate, 14);
			_os.Write(this.iSourceType, 15);
			_os.Write(this.iCodecType, 16);
			_os.Write(this.iScreenType, 17);
			_os.Write(this.lLiveCompatibleFlag, 18);
			// Casting to the non-generic IDictionary binds the map overload of Write at compile
			// time.
			_os.Write((System.Collections.IDictionary)this.mMiscInfo, 19);
			_os.Write(this.sGPSInfo, 20, false);
			_os.Write(this.lMultiStreamFlag, 21);
			_os.Write(this.sPassword, 22, false);
		}
		/// <summary>
		/// Reads tag by tag in the same order WriteTo wrote them. Every call has the required flag
		/// off and passes the current value as the fallback. If a sender omits a later tag such as
		/// 22, sPassword keeps its previous value, which is an empty string on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			// Read<UserId> returns a general result that is cast back to UserId. The current tId,
			// which is null on a fresh object, is the fallback.
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.iPopupFlags = _is.Read(this.iPopupFlags, 1, false);
			this.iBandWidth = _is.Read(this.iBandWidth, 2, false);
			this.iResolution = _is.Read(this.iResolution, 3, false);
			this.iPresentType = _is.Read(this.iPresentType, 4, false);
			this.iGameId = _is.Read(this.iGameId, 5, false);
			this.iIsCdnSupport = _is.Read(this.iIsCdnSupport, 6, false);
			this.lTopSid = _is.Read(this.lTopSid, 7, false);
			this.lSubSid = _is.Read(this.lSubSid, 8, false);
			this.iNewGameId = _is.Read(this.iNewGameId, 9, false);
			this.sNickName = _is.Read(this.sNickName, 10, false);
			this.sLiveDesc = _is.Read(this.sLiveDesc, 11, false);
			this.iShortChannel = _is.Read(this.iShortChannel, 12, false);
			this.iBitRate = _is.Read(this.iBitRate, 13, false);
			this.iFrameRate = _is.Read(this.iFrameRate, 14, false);
			this.iSourceType = _is.Read(this.iSourceType, 15, false);
			this.iCodecType = _is.Read(this.iCodecType, 16, false);
			this.iScreenType = _is.Read(this.iScreenType, 17, false);
			this.lLiveCompatibleFlag = _is.Read(this.lLiveCompatibleFlag, 18, false);
			// The map follows the same pattern: the result of the generic read is cast to
			// Dictionary<string, string> before it is assigned.
			this.mMiscInfo = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mMiscInfo, 19, false);
			this.sGPSInfo = _is.Read(this.sGPSInfo, 20, false);
			this.lMultiStreamFlag = _is.Read(this.lMultiStreamFlag, 21, false);
			this.sPassword = _is.Read(this.sPassword, 22, false);
		}
		/// <summary>
		/// Writes all 23 fields as labelled text at the given indentation level, following tag
		/// order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.iPopupFlags, "iPopupFlags");
			jceDisplayer.Display(this.iBandWidth, "iBandWidth");
			jceDisplayer.Display(this.iResolution, "iResolution");
			jceDisplayer.Display(this.iPresentType, "iPresentType");
			jceDisplayer.Display(this.iGameId, "iGameId");
			jceDisplayer.Display(this.iIsCdnSupport, "iIsCdnSupport");
			jceDisplayer.Display(this.lTopSid, "lTopSid");
			jceDisplayer.Display(this.lSubSid, "lSubSid");
			jceDisplayer.Display(this.iNewGameId, "iNewGameId");
			jceDisplayer.Display(this.sNickName, "sNickName");
			jceDisplayer.Display(this.sLiveDesc, "sLiveDesc");
			jceDisplayer.Display(this.iShortChannel, "iShortChannel");
			jceDisplayer.Display(this.iBitRate, "iBitRate");
			jceDisplayer.Display(this.iFrameRate, "iFrameRate");
			jceDisplayer.Display(this.iSourceType, "iSourceType");
			jceDisplayer.Display(this.iCodecType, "iCodecType");
			jceDisplayer.Display(this.iScreenType, "iScreenType");
			jceDisplayer.Display(this.lLiveCompatibleFlag, "lLiveCompatibleFlag");
			jceDisplayer.Display(this.mMiscInfo, "mMiscInfo");
			jceDisplayer.Display(this.sGPSInfo, "sGPSInfo");
			jceDisplayer.Display(this.lMultiStreamFlag, "lMultiStreamFlag");
			jceDisplayer.Display(this.sPassword, "sPassword");
		}
		public BeginLiveReq()
		{
		}
		/// <summary>
		/// These are the backing fields for the wrapped properties. Ints and longs start at zero
		/// and strings start empty, so a property that was never assigned serialises as that
		/// default.
		/// </summary>
		private int _iPopupFlags = 0;
		private int _iBandWidth = 0;
		private int _iResolution = 0;
		private int _iPresentType = 0;
		private int _iGameId = 0;
		private int _iIsCdnSupport = 0;
		private long _lTopSid = (long)0;
		private long _lSubSid = (long)0;
		private int _iNewGameId = 0;
		private string _sNickName = "";
		private string _sLiveDesc = "";
		private int _iShortChannel = 0;
		private int _iBitRate = 0;
		private int _iFrameRate = 0;
		private int _iSourceType = 0;
		private int _iCodecType = 0;
		private int _iScreenType = 0;
		private long _lLiveCompatibleFlag = (long)0;
		private string _sGPSInfo = "";
		private long _lMultiStreamFlag = (long)0;
		private string _sPassword = "";
	}
}
