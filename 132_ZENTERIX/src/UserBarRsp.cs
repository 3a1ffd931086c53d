/*
 * Response struct for one user's bar: id, nickname, level, guard level and two nested structs, one
 * of them the UserBarDecoration defined beside it. WriteTo sends the six fields under tags 0 to 5,
 * ReadFrom reads them back by the same tags, and Display lists them in that order.
 */
#pragma warning disable 1591

namespace ZENTERIX
{
	[System.Serializable()]
	public sealed class UserBarRsp : Wup.Jce.JceStruct
	{
		private long _lUid;
		private string _sNickName = "";
		private int _iUserLevel;
		private int _iGuardLv;

		public UserBarRsp()
		{
		}

		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				_lUid = value;
			}
		}

		public string sNickName
		{
			get
			{
				return _sNickName;
			}
			set
			{
				_sNickName = value;
			}
		}

		public int iUserLevel
		{
			get
			{
				return _iUserLevel;
			}
			set
			{
				_iUserLevel = value;
			}
		}

		/// <summary>
		/// tInfo and tDecoration are auto-properties with no initializer, so both stay null until
		/// set or read; only the one string field starts non-null.
		/// </summary>
		public ZENTERIX.NobleInfo tInfo
		{
			get; set;
		}

		public int iGuardLv
		{
			get
			{
				return _iGuardLv;
			}
			set
			{
				_iGuardLv = value;
			}
		}

		public UserBarDecoration tDecoration
		{
			get; set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sNickName, 1, false);
			_os.Write(this.iUserLevel, 2);
			_os.Write(this.tInfo, 3);
			_os.Write(this.iGuardLv, 4);
			_os.Write(this.tDecoration, 5);
		}
		
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sNickName = _is.Read(this.sNickName, 1, false);
			this.iUserLevel = _is.Read(this.iUserLevel, 2, false);
			// The nested structs are read with the generic Read, typed to the class expected at
			// tags 3 and 5.
			this.tInfo = _is.Read<ZENTERIX.NobleInfo>(this.tInfo, 3, false);
			this.iGuardLv = _is.Read(this.iGuardLv, 4, false);
			this.tDecoration = _is.Read<ZENTERIX.UserBarDecoration>(this.tDecoration, 5, false);
		}
		
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sNickName, "sNickName");
			_ds.Display(this.iUserLevel, "iUserLevel");
			_ds.Display(this.tInfo, "tInfo");
			_ds.Display(this.iGuardLv, "iGuardLv");
			_ds.Display(this.tDecoration, "tDecoration");
		}
	}

}

#pragma warning restore 1591
