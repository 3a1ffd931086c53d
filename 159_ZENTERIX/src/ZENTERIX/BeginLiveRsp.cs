/*
 * Holds the reply to a live-start request as a Jce struct of 15 fields on tags 0 through 14. The
 * fields are strings, ints, longs, a list of strings, a long-to-long map, and a list of
 * PopupButtonInfo structs. WriteTo and ReadFrom share one tag per field, and Display lists the
 * fields in the same order. The class is declared partial, and its scalar fields take their
 * defaults from initializers, with iRespCode starting at 13 instead of zero.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed partial class BeginLiveRsp : JceStruct
	{
		public string sMesssage
		{
			get
			{
				return this._sMesssage;
			}
			set
			{
				this._sMesssage = value;
			}
		}
		public int iStreamType
		{
			get
			{
				return this._iStreamType;
			}
			set
			{
				this._iStreamType = value;
			}
		}
		public string sUpStreamAddress
		{
			get
			{
				return this._sUpStreamAddress;
			}
			set
			{
				this._sUpStreamAddress = value;
			}
		}
		public int iHeartbeatInterval
		{
			get
			{
				return this._iHeartbeatInterval;
			}
			set
			{
				this._iHeartbeatInterval = value;
			}
		}
		public int iIsMultiStream
		{
			get
			{
				return this._iIsMultiStream;
			}
			set
			{
				this._iIsMultiStream = value;
			}
		}
		public int iRespCode
		{
			get
			{
				return this._iRespCode;
			}
			set
			{
				this._iRespCode = value;
			}
		}
		/// <summary>
		/// The three collection properties in this struct are auto-properties with no initializer,
		/// so each is null on a new instance until it is set or read.
		/// </summary>
		public List<string> vSwitchStreamUrl
		{
			get;
			set;
		}
		public long lLiveId
		{
			get
			{
				return this._lLiveId;
			}
			set
			{
				this._lLiveId = value;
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
		public Dictionary<long, long> mpMultiStream
		{
			get;
			set;
		}
		public long lChannelId
		{
			get
			{
				return this._lChannelId;
			}
			set
			{
				this._lChannelId = value;
			}
		}
		public string sTitle
		{
			get
			{
				return this._sTitle;
			}
			set
			{
				this._sTitle = value;
			}
		}
		public List<PopupButtonInfo> vButtonInfo
		{
			get;
			set;
		}
		public string sStreamName
		{
			get
			{
				return this._sStreamName;
			}
			set
			{
				this._sStreamName = value;
			}
		}
		public string sAdditionParam
		{
			get
			{
				return this._sAdditionParam;
			}
			set
			{
				this._sAdditionParam = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sMesssage, 0, false);
			_os.Write(this.iStreamType, 1);
			_os.Write(this.sUpStreamAddress, 2, false);
			_os.Write(this.iHeartbeatInterval, 3);
			_os.Write(this.iIsMultiStream, 4);
			_os.Write(this.iRespCode, 5);
			// Casting the list to object selects the general Write overload rather than a typed
			// one. The same cast is used for vButtonInfo at tag 12.
			_os.Write((object)this.vSwitchStreamUrl, 6);
			_os.Write(this.lLiveId, 7);
			_os.Write(this.lMultiStreamFlag, 8);
			// The IDictionary cast binds the map overload for the long-to-long pairs.
			_os.Write((System.Collections.IDictionary)this.mpMultiStream, 9);
			_os.Write(this.lChannelId, 10);
			_os.Write(this.sTitle, 11, false);
			_os.Write((object)this.vButtonInfo, 12);
			_os.Write(this.sStreamName, 13, false);
			_os.Write(this.sAdditionParam, 14, false);
		}
		/// <summary>
		/// Mirrors WriteTo tag for tag. Because the required flag is off and the current value is
		/// the fallback, a reply that lacks tag 5 leaves iRespCode at 13 on a fresh object, not at
		/// 0.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sMesssage = _is.Read(this.sMesssage, 0, false);
			this.iStreamType = _is.Read(this.iStreamType, 1, false);
			this.sUpStreamAddress = _is.Read(this.sUpStreamAddress, 2, false);
			this.iHeartbeatInterval = _is.Read(this.iHeartbeatInterval, 3, false);
			this.iIsMultiStream = _is.Read(this.iIsMultiStream, 4, false);
			this.iRespCode = _is.Read(this.iRespCode, 5, false);
			this.vSwitchStreamUrl = (List<string>)_is.Read<List<string>>(this.vSwitchStreamUrl, 6, false);
			this.lLiveId = _is.Read(this.lLiveId, 7, false);
			this.lMultiStreamFlag = _is.Read(this.lMultiStreamFlag, 8, false);
			this.mpMultiStream = (Dictionary<long, long>)_is.Read<Dictionary<long, long>>(this.mpMultiStream, 9, false);
			this.lChannelId = _is.Read(this.lChannelId, 10, false);
			this.sTitle = _is.Read(this.sTitle, 11, false);
			// The generic type argument gives the list element type as PopupButtonInfo, and the
			// result is cast back to the concrete list type.
			this.vButtonInfo = (List<PopupButtonInfo>)_is.Read<List<PopupButtonInfo>>(this.vButtonInfo, 12, false);
			this.sStreamName = _is.Read(this.sStreamName, 13, false);
			this.sAdditionParam = _is.Read(this.sAdditionParam, 14, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sMesssage, "sMesssage");
			jceDisplayer.Display(this.iStreamType, "iStreamType");
			jceDisplayer.Display(this.sUpStreamAddress, "sUpStreamAddress");
			jceDisplayer.Display(this.iHeartbeatInterval, "iHeartbeatInterval");
			jceDisplayer.Display(this.iIsMultiStream, "iIsMultiStream");
			jceDisplayer.Display(this.iRespCode, "iRespCode");
			jceDisplayer.Display(this.vSwitchStreamUrl, "vSwitchStreamUrl");
			jceDisplayer.Display(this.lLiveId, "lLiveId");
			jceDisplayer.Display(this.lMultiStreamFlag, "lMultiStreamFlag");
			jceDisplayer.Display(this.mpMultiStream, "mpMultiStream");
			jceDisplayer.Display(this.lChannelId, "lChannelId");
			jceDisplayer.Display(this.sTitle, "sTitle");
			jceDisplayer.Display(this.vButtonInfo, "vButtonInfo");
			jceDisplayer.Display(this.sStreamName, "sStreamName");
			jceDisplayer.Display(this.sAdditionParam, "sAdditionParam");
		}
		private string _sMesssage = "";
		private int _iStreamType = 0;
		private string _sUpStreamAddress = "";
		private int _iHeartbeatInterval = 0;
		private int _iIsMultiStream = 0;
		/// <summary>
		/// Unlike every other numeric default in this struct, the response code starts at 13. Code
		/// that compares iRespCode with 0 will see a non-zero value on an object that nothing has
		/// filled in.
		/// </summary>
		private int _iRespCode = 13;
		private long _lLiveId = (long)0;
		private long _lMultiStreamFlag = (long)0;
		private long _lChannelId = (long)0;
		private string _sTitle = "";
		private string _sStreamName = "";
		private string _sAdditionParam = "";
	}
}
