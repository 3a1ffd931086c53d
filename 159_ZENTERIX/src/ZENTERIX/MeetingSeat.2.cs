/*
 * Describes one seat in a meeting: its position, lock and mute state, and the occupying user's
 * uid, nick, avatar and gender. It also holds timing values, seat type fields, display strings and
 * a free-form string map. WriteTo serialises these under JCE tags 0 to 21 with tag 6 left unused,
 * ReadFrom reads them back under the same tags, and Display prints them as labelled text in the
 * same order. Every scalar and string has a zero or empty default, while the map starts null.
 */
using Wup.Jce;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace ZENTERIX
{
	public sealed class MeetingSeat : JceStruct
	{
		/// <summary>
		/// This is an auto-property without an initializer, so it is null on a fresh instance. It
		/// is the only member of this struct without a default value.
		/// </summary>
		public Dictionary<string, string> mpContext
		{
			get;
			set;
		}
		public int iPos
		{
			get
			{
				return this._iPos;
			}
			set
			{
				this._iPos = value;
			}
		}
		public int iLocked
		{
			get
			{
				return this._iLocked;
			}
			set
			{
				this._iLocked = value;
			}
		}
		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
			}
		}
		public string sNick
		{
			get
			{
				return this._sNick;
			}
			set
			{
				this._sNick = value;
			}
		}
		public string sAvatarUrl
		{
			get
			{
				return this._sAvatarUrl;
			}
			set
			{
				this._sAvatarUrl = value;
			}
		}
		public int iMute
		{
			get
			{
				return this._iMute;
			}
			set
			{
				this._iMute = value;
			}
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
		public int iGender
		{
			get
			{
				return this._iGender;
			}
			set
			{
				this._iGender = value;
			}
		}
		public long lOfferSeatTimeStamp
		{
			get
			{
				return this._lOfferSeatTimeStamp;
			}
			set
			{
				this._lOfferSeatTimeStamp = value;
			}
		}
		public int iSilenceTime
		{
			get
			{
				return this._iSilenceTime;
			}
			set
			{
				this._iSilenceTime = value;
			}
		}
		public int iMuteTime
		{
			get
			{
				return this._iMuteTime;
			}
			set
			{
				this._iMuteTime = value;
			}
		}
		public int iSeatType
		{
			get
			{
				return this._iSeatType;
			}
			set
			{
				this._iSeatType = value;
			}
		}
		public int iSeatTypeV2
		{
			get
			{
				return this._iSeatTypeV2;
			}
			set
			{
				this._iSeatTypeV2 = value;
			}
		}
		public string sSeatUrl
		{
			get
			{
				return this._sSeatUrl;
			}
			set
			{
				this._sSeatUrl = value;
			}
		}
		public string sCharm
		{
			get
			{
				return this._sCharm;
			}
			set
			{
				this._sCharm = value;
			}
		}
		public string sName
		{
			get
			{
				return this._sName;
			}
			set
			{
				this._sName = value;
			}
		}
		public string sSourceUrl
		{
			get
			{
				return this._sSourceUrl;
			}
			set
			{
				this._sSourceUrl = value;
			}
		}
		/// <summary>
		/// Fields go out in ascending tag order. The map is cast to IDictionary to select the map
		/// overload of Write.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((IDictionary)this.mpContext, 0);
			_os.Write(this.iPos, 1);
			_os.Write(this.iLocked, 2);
			_os.Write(this.lUid, 3);
			_os.Write(this.sNick, 4, false);
			_os.Write(this.sAvatarUrl, 5, false);
			// Tag 6 is not used by this struct, so iMute is at 7 and the numbering continues from
			// there. WriteTo and ReadFrom must keep the same number for each field.
			_os.Write(this.iMute, 7);
			_os.Write(this.iVersion, 8);
			_os.Write(this.iCurAction, 9);
			_os.Write(this.iActiveTime, 10);
			_os.Write(this.iSilence, 11);
			_os.Write(this.iGender, 12);
			// lOfferSeatTimeStamp and lUid are the only 64-bit values here, so both go through the
			// long overload of Write.
			_os.Write(this.lOfferSeatTimeStamp, 13);
			_os.Write(this.iSilenceTime, 14);
			_os.Write(this.iMuteTime, 15);
			_os.Write(this.iSeatType, 16);
			_os.Write(this.iSeatTypeV2, 17);
			_os.Write(this.sSeatUrl, 18, false);
			_os.Write(this.sCharm, 19, false);
			_os.Write(this.sName, 20, false);
			_os.Write(this.sSourceUrl, 21, false);
		}
		/// <summary>
		/// Each call passes the current value as the default and marks the tag optional. For
		/// example, a seat read from a message that lacks tag 19 keeps its sCharm unchanged, which
		/// is empty on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			// The result is cast back to Dictionary<string, string> because this Read overload
			// returns object.
			this.mpContext = (Dictionary<string, string>)_is.Read(this.mpContext, 0, false);
			this.iPos = _is.Read(this.iPos, 1, false);
			this.iLocked = _is.Read(this.iLocked, 2, false);
			this.lUid = _is.Read(this.lUid, 3, false);
			this.sNick = _is.Read(this.sNick, 4, false);
			this.sAvatarUrl = _is.Read(this.sAvatarUrl, 5, false);
			this.iMute = _is.Read(this.iMute, 7, false);
			this.iVersion = _is.Read(this.iVersion, 8, false);
			this.iCurAction = _is.Read(this.iCurAction, 9, false);
			this.iActiveTime = _is.Read(this.iActiveTime, 10, false);
			this.iSilence = _is.Read(this.iSilence, 11, false);
			this.iGender = _is.Read(this.iGender, 12, false);
			this.lOfferSeatTimeStamp = _is.Read(this.lOfferSeatTimeStamp, 13, false);
			this.iSilenceTime = _is.Read(this.iSilenceTime, 14, false);
			this.iMuteTime = _is.Read(this.iMuteTime, 15, false);
			this.iSeatType = _is.Read(this.iSeatType, 16, false);
			this.iSeatTypeV2 = _is.Read(this.iSeatTypeV2, 17, false);
			this.sSeatUrl = _is.Read(this.sSeatUrl, 18, false);
			this.sCharm = _is.Read(this.sCharm, 19, false);
			// sName at tag 20 is separate from sNick at tag 4, and each is read and written on its
			// own.
			this.sName = _is.Read(this.sName, 20, false);
			this.sSourceUrl = _is.Read(this.sSourceUrl, 21, false);
		}
		/// <summary>
		/// Display writes through a JceDisplayer bound to the caller's builder and indent level,
		/// with one labelled entry per field in write order. It shows field names, not tag numbers.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.mpContext, "mpContext");
			jceDisplayer.Display(this.iPos, "iPos");
			jceDisplayer.Display(this.iLocked, "iLocked");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sNick, "sNick");
			jceDisplayer.Display(this.sAvatarUrl, "sAvatarUrl");
			jceDisplayer.Display(this.iMute, "iMute");
			jceDisplayer.Display(this.iVersion, "iVersion");
			jceDisplayer.Display(this.iCurAction, "iCurAction");
			jceDisplayer.Display(this.iActiveTime, "iActiveTime");
			jceDisplayer.Display(this.iSilence, "iSilence");
			jceDisplayer.Display(this.iGender, "iGender");
			jceDisplayer.Display(this.lOfferSeatTimeStamp, "lOfferSeatTimeStamp");
			jceDisplayer.Display(this.iSilenceTime, "iSilenceTime");
			jceDisplayer.Display(this.iMuteTime, "iMuteTime");
			jceDisplayer.Display(this.iSeatType, "iSeatType");
			jceDisplayer.Display(this.iSeatTypeV2, "iSeatTypeV2");
			jceDisplayer.Display(this.sSeatUrl, "sSeatUrl");
			jceDisplayer.Display(this.sCharm, "sCharm");
			jceDisplayer.Display(this.sName, "sName");
			jceDisplayer.Display(this.sSourceUrl, "sSourceUrl");
		}
		/// <summary>
		/// These are the backing fields for the explicit properties. Each starts at zero or an
		/// empty string, which is also what ReadFrom leaves in place for tags the input omits.
		/// </summary>
		private int _iPos = 0;
		private int _iLocked = 0;
		private long _lUid = 0L;
		private string _sNick = "";
		private string _sAvatarUrl = "";
		private int _iMute = 0;
		private int _iVersion = 0;
		private int _iCurAction = 0;
		private int _iActiveTime = 0;
		private int _iSilence = 0;
		private int _iGender = 0;
		private long _lOfferSeatTimeStamp = 0L;
		private int _iSilenceTime = 0;
		private int _iMuteTime = 0;
		private int _iSeatType = 0;
		private int _iSeatTypeV2 = 0;
		private string _sSeatUrl = "";
		private string _sCharm = "";
		private string _sName = "";
		private string _sSourceUrl = "";
	}
}
