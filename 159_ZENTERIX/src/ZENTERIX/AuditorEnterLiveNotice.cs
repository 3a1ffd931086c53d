/*
 * Carries a notice record as a Jce struct made of eight plain fields, each kept in a private
 * backing field with a default value. WriteTo sends the fields under fixed tags 0 through 7,
 * ReadFrom fills them back under the same tags, and Display prints them as labelled text. The tag,
 * not the property name or its position, is what pairs a value between writer and reader, so
 * WriteTo and ReadFrom must keep the same tag for each field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class AuditorEnterLiveNotice : JceStruct
	{
		public int iUserType
		{
			get
			{
				return this._iUserType;
			}
			set
			{
				this._iUserType = value;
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
		public bool bSendMessagePopUp
		{
			get
			{
				return this._bSendMessagePopUp;
			}
			set
			{
				this._bSendMessagePopUp = value;
			}
		}
		public string sSendMessageTips
		{
			get
			{
				return this._sSendMessageTips;
			}
			set
			{
				this._sSendMessageTips = value;
			}
		}
		public long lSubcid
		{
			get
			{
				return this._lSubcid;
			}
			set
			{
				this._lSubcid = value;
			}
		}
		public int iSendMessagePopUpAmtTime
		{
			get
			{
				return this._iSendMessagePopUpAmtTime;
			}
			set
			{
				this._iSendMessagePopUpAmtTime = value;
			}
		}
		public int iGHManagerType
		{
			get
			{
				return this._iGHManagerType;
			}
			set
			{
				this._iGHManagerType = value;
			}
		}
		/// <summary>
		/// Writes the fields in ascending tag order from 0 to 7. The two strings use the
		/// three-argument overload with false, and the other fields use the two-argument one.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iUserType, 0);
			_os.Write(this.lUid, 1);
			_os.Write(this.sNick, 2, false);
			_os.Write(this.bSendMessagePopUp, 3);
			_os.Write(this.sSendMessageTips, 4, false);
			_os.Write(this.lSubcid, 5);
			_os.Write(this.iSendMessagePopUpAmtTime, 6);
			_os.Write(this.iGHManagerType, 7);
		}
		/// <summary>
		/// Each Read passes the field's current value as the fallback, with the required flag off.
		/// On a newly constructed object, a missing tag therefore leaves the initializer default,
		/// for example 0 for iUserType or an empty string for sNick.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iUserType = _is.Read(this.iUserType, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.sNick = _is.Read(this.sNick, 2, false);
			this.bSendMessagePopUp = _is.Read(this.bSendMessagePopUp, 3, false);
			this.sSendMessageTips = _is.Read(this.sSendMessageTips, 4, false);
			this.lSubcid = _is.Read(this.lSubcid, 5, false);
			this.iSendMessagePopUpAmtTime = _is.Read(this.iSendMessagePopUpAmtTime, 6, false);
			this.iGHManagerType = _is.Read(this.iGHManagerType, 7, false);
		}
		/// <summary>
		/// Emits one labelled entry per field at the given nesting level, in tag order. The labels
		/// are literal strings, so renaming a property does not change its printed label.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iUserType, "iUserType");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sNick, "sNick");
			jceDisplayer.Display(this.bSendMessagePopUp, "bSendMessagePopUp");
			jceDisplayer.Display(this.sSendMessageTips, "sSendMessageTips");
			jceDisplayer.Display(this.lSubcid, "lSubcid");
			jceDisplayer.Display(this.iSendMessagePopUpAmtTime, "iSendMessagePopUpAmtTime");
			jceDisplayer.Display(this.iGHManagerType, "iGHManagerType");
		}
		public AuditorEnterLiveNotice()
		{
		}
		/// <summary>
		/// The defaults are zero for numbers, false for the bool, and empty rather than null for
		/// strings.
		/// </summary>
		private int _iUserType = 0;
		private long _lUid = 0L;
		private string _sNick = "";
		private bool _bSendMessagePopUp = false;
		private string _sSendMessageTips = "";
		private long _lSubcid = 0L;
		private int _iSendMessagePopUpAmtTime = 0;
		private int _iGHManagerType = 0;
	}
}
