/*
 * Holds one OnTVBarrage item together with the sender's profile, noble and badge details, and
 * converts it to and from the Jce tagged binary format. WriteTo emits each member under a fixed
 * tag from 0 to 17, ReadFrom pulls the same tags back into the properties, and Display prints
 * every member by name. The three methods share this tag numbering, so a tag changed in one must
 * be changed in the others and in whatever peer reads or writes this message.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class OnTVBarrageNotice : JceStruct
	{
		public OnTVBarrageNotice()
		{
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

		/// <summary>
		/// Nested Jce structures such as this one are auto-properties with no initializer, so they
		/// stay null until a caller assigns them or ReadFrom fills them.
		/// </summary>
		public OnTVBarrage tBarrage { get; set; }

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

		public int iNobleLevel
		{
			get
			{
				return this._iNobleLevel;
			}
			set
			{
				this._iNobleLevel = value;
			}
		}

		public long lBadgeId
		{
			get
			{
				return this._lBadgeId;
			}
			set
			{
				this._lBadgeId = value;
			}
		}

		public string sBadgeName
		{
			get
			{
				return this._sBadgeName;
			}
			set
			{
				this._sBadgeName = value;
			}
		}

		public int iBadgeLevel
		{
			get
			{
				return this._iBadgeLevel;
			}
			set
			{
				this._iBadgeLevel = value;
			}
		}

		/// <summary>
		/// Unlike the long members with the same l prefix, this value is an int, and it is written
		/// and read under tag 7 as an int.
		/// </summary>
		public int lNobleValidDate
		{
			get
			{
				return this._lNobleValidDate;
			}
			set
			{
				this._lNobleValidDate = value;
			}
		}

		public int iAwardMode
		{
			get
			{
				return this._iAwardMode;
			}
			set
			{
				this._iAwardMode = value;
			}
		}

		public long lPid
		{
			get
			{
				return this._lPid;
			}
			set
			{
				this._lPid = value;
			}
		}

		public string sDiyIcon
		{
			get
			{
				return this._sDiyIcon;
			}
			set
			{
				this._sDiyIcon = value;
			}
		}

		public int iBadgeType
		{
			get
			{
				return this._iBadgeType;
			}
			set
			{
				this._iBadgeType = value;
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

		public NobleLevelInfo tNobleLv { get; set; }

		public int iSFFlag
		{
			get
			{
				return this._iSFFlag;
			}
			set
			{
				this._iSFFlag = value;
			}
		}

		public int iCustomBadgeFlag
		{
			get
			{
				return this._iCustomBadgeFlag;
			}
			set
			{
				this._iCustomBadgeFlag = value;
			}
		}

		public CustomBadgeDynamicExternal tCustomBadgeEx { get; set; }

		public int iExtinguished
		{
			get
			{
				return this._iExtinguished;
			}
			set
			{
				this._iExtinguished = value;
			}
		}

		/// <summary>
		/// Members are written in ascending tag order, which ReadFrom follows when it reads them
		/// back; the tag numbers, not the member names, identify each field in the encoded data.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.tBarrage, 1);
			_os.Write(this.sNickName, 2, true);
			_os.Write(this.iNobleLevel, 3);
			_os.Write(this.lBadgeId, 4);
			_os.Write(this.sBadgeName, 5, true);
			_os.Write(this.iBadgeLevel, 6);
			_os.Write(this.lNobleValidDate, 7);
			_os.Write(this.iAwardMode, 8);
			_os.Write(this.lPid, 9);
			_os.Write(this.sDiyIcon, 10, true);
			_os.Write(this.iBadgeType, 11);
			_os.Write(this.sAvatarUrl, 12, true);
			_os.Write(this.tNobleLv, 13);
			_os.Write(this.iSFFlag, 14);
			_os.Write(this.iCustomBadgeFlag, 15);
			_os.Write(this.tCustomBadgeEx, 16);
			_os.Write(this.iExtinguished, 17);
		}

		/// <summary>
		/// Every tag is read with the required flag set to false, so a message that lacks some tags
		/// still decodes. Each call is given the member's current value, and the nested structure
		/// reads return a general result that is cast back to the member's type.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.tBarrage = (OnTVBarrage)_is.Read(this.tBarrage, 1, false);
			this.sNickName = _is.Read(this.sNickName, 2, false);
			this.iNobleLevel = _is.Read(this.iNobleLevel, 3, false);
			this.lBadgeId = _is.Read(this.lBadgeId, 4, false);
			this.sBadgeName = _is.Read(this.sBadgeName, 5, false);
			this.iBadgeLevel = _is.Read(this.iBadgeLevel, 6, false);
			this.lNobleValidDate = _is.Read(this.lNobleValidDate, 7, false);
			this.iAwardMode = _is.Read(this.iAwardMode, 8, false);
			this.lPid = _is.Read(this.lPid, 9, false);
			this.sDiyIcon = _is.Read(this.sDiyIcon, 10, false);
			this.iBadgeType = _is.Read(this.iBadgeType, 11, false);
			this.sAvatarUrl = _is.Read(this.sAvatarUrl, 12, false);
			this.tNobleLv = (NobleLevelInfo)_is.Read(this.tNobleLv, 13, false);
			this.iSFFlag = _is.Read(this.iSFFlag, 14, false);
			this.iCustomBadgeFlag = _is.Read(this.iCustomBadgeFlag, 15, false);
			this.tCustomBadgeEx = (CustomBadgeDynamicExternal)_is.Read(this.tCustomBadgeEx, 16, false);
			this.iExtinguished = _is.Read(this.iExtinguished, 17, false);
		}

		/// <summary>
		/// Appends each member with its name through a JceDisplayer created at the given indent
		/// level, in the same order as the tags.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.tBarrage, "tBarrage");
			jceDisplayer.Display(this.sNickName, "sNickName");
			jceDisplayer.Display(this.iNobleLevel, "iNobleLevel");
			jceDisplayer.Display(this.lBadgeId, "lBadgeId");
			jceDisplayer.Display(this.sBadgeName, "sBadgeName");
			jceDisplayer.Display(this.iBadgeLevel, "iBadgeLevel");
			jceDisplayer.Display(this.lNobleValidDate, "lNobleValidDate");
			jceDisplayer.Display(this.iAwardMode, "iAwardMode");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.sDiyIcon, "sDiyIcon");
			jceDisplayer.Display(this.iBadgeType, "iBadgeType");
			jceDisplayer.Display(this.sAvatarUrl, "sAvatarUrl");
			jceDisplayer.Display(this.tNobleLv, "tNobleLv");
			jceDisplayer.Display(this.iSFFlag, "iSFFlag");
			jceDisplayer.Display(this.iCustomBadgeFlag, "iCustomBadgeFlag");
			jceDisplayer.Display(this.tCustomBadgeEx, "tCustomBadgeEx");
			jceDisplayer.Display(this.iExtinguished, "iExtinguished");
		}

		private long _lUid;

		/// <summary>
		/// String backing fields start as empty strings rather than null, so a new instance already
		/// has a value for tags 2, 5, 10 and 12 even if they are never set.
		/// </summary>
		private string _sNickName = "";

		private int _iNobleLevel;

		private long _lBadgeId;

		private string _sBadgeName = "";

		private int _iBadgeLevel;

		private int _lNobleValidDate;

		private int _iAwardMode;

		private long _lPid;

		private string _sDiyIcon = "";

		private int _iBadgeType;

		private string _sAvatarUrl = "";

		private int _iSFFlag;

		private int _iCustomBadgeFlag;

		private int _iExtinguished;
	}
}
