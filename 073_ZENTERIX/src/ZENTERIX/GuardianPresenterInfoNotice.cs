/*
 * Carries a notice about a presenter and one of that presenter's guardians as a Jce struct. It
 * holds ids, nicknames, current and previous levels, a notice type, a day count, a logo string and
 * a game id. WriteTo serializes the eleven fields under tags 0 to 10, ReadFrom reads them back
 * from the same tags with none required, and Display prints them by name. The class has no logic
 * beyond this field mapping. A new field needs an unused tag in both WriteTo and ReadFrom, and a
 * matching entry in Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuardianPresenterInfoNotice : JceStruct
	{
		#region 15dcdd18e06652dad01935e0060a7436
		private long _lUid;
		/// <summary>
		///  主播id
		/// </summary>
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
		#endregion
		#region c730e426792c409c72c687b03d1b37e2
		/// <summary>
		/// The string fields start as empty strings, so an instance that was never read into still
		/// serializes and displays non-null text.
		/// </summary>
		private string _sNick = "";
		/// <summary>
		///  主播昵称
		/// </summary>
		public string sNick
		{
			get
			{
				return _sNick;
			}
			set
			{
				_sNick = value;
			}
		}
		#endregion
		#region 7e85bccd86c65072324e61ebf8c4420f
		private int _iLevel;
		/// <summary>
		///  等级
		/// </summary>
		public int iLevel
		{
			get
			{
				return _iLevel;
			}
			set
			{
				_iLevel = value;
			}
		}
		#endregion
		#region 5a39929d9ec7c51dc65ae92420fed30d
		private long _lGuardianUid;
		/// <summary>
		///  主播开通等级一样的豪华守护最后一个的Uid
		/// </summary>
		public long lGuardianUid
		{
			get
			{
				return _lGuardianUid;
			}
			set
			{
				_lGuardianUid = value;
			}
		}
		#endregion
		#region e1e8addc1bbd481545a533bf13712313
		private string _sGuardianNick = "";
		/// <summary>
		///  上个昵称
		/// </summary>
		public string sGuardianNick
		{
			get
			{
				return _sGuardianNick;
			}
			set
			{
				_sGuardianNick = value;
			}
		}
		#endregion
		#region 08ed4626e3021661fec00cf69e775234
		/// <summary>
		///  通告类型
		/// </summary>
		public int eNoticeType { get; set; }
		#endregion
		#region 207b9e8463b1bb1c79a983ed72997f06
		/// <summary>
		/// Like the other int fields, this one is stored and passed through as is; nothing here
		/// checks its range.
		/// </summary>
		private int _iOpenDays;
		/// <summary>
		///  守护开通天数
		/// </summary>
		public int iOpenDays
		{
			get
			{
				return _iOpenDays;
			}
			set
			{
				_iOpenDays = value;
			}
		}
		#endregion
		#region eb24df784c39c296f428c2309453a298
		private int _iLastLevel;
		/// <summary>
		///  上次等级
		/// </summary>
		public int iLastLevel
		{
			get
			{
				return _iLastLevel;
			}
			set
			{
				_iLastLevel = value;
			}
		}
		#endregion
		#region 63068fd2085ecbd61ce8ea91702f3bbb
		private int _iNobleLevel;
		/// <summary>
		///  贵族等级：当守卫者是贵族时
		/// </summary>
		public int iNobleLevel
		{
			get
			{
				return _iNobleLevel;
			}
			set
			{
				_iNobleLevel = value;
			}
		}
		#endregion
		#region e738ec7bbb2a92da53cbb093e7e86eb5
		private string _sGuardianLogo = "";
		/// <summary>
		///  守卫头像图片
		/// </summary>
		public string sGuardianLogo
		{
			get
			{
				return _sGuardianLogo;
			}
			set
			{
				_sGuardianLogo = value;
			}
		}
		#endregion
		#region ec0644ad2cc05782cdbff662cf52c599
		private int _iGameId;
		/// <summary>
		///  房间的游戏id，1为手游；3977是网游；并根据gameid区分是不是在手机横屏的房间
		/// </summary>
		public int iGameId
		{
			get
			{
				return _iGameId;
			}
			set
			{
				_iGameId = value;
			}
		}
		#endregion
		/// <summary>
		/// Leaves every field at its initializer value: numbers at 0 and strings empty.
		/// </summary>
		public GuardianPresenterInfoNotice()
		{
		}
		#region Serialization
		/// <summary>
		/// Tags start at 0 and follow field order. The three string fields are written with the
		/// extra true argument, as sMd5 is in the props reply, and the numeric fields without it.
		/// Changing a tag here without changing ReadFrom makes that field read back as its default.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			//0 lUid
			_os.Write(lUid, 0);
			//1 sNick
			_os.Write(sNick, 1, true);
			//0 iLevel
			_os.Write(iLevel, 2);
			//0 lGuardianUid
			_os.Write(lGuardianUid, 3);
			//1 sGuardianNick
			_os.Write(sGuardianNick, 4, true);
			//0 eNoticeType
			_os.Write(eNoticeType, 5);
			//0 iOpenDays
			_os.Write(iOpenDays, 6);
			//0 iLastLevel
			_os.Write(iLastLevel, 7);
			//0 iNobleLevel
			_os.Write(iNobleLevel, 8);
			//1 sGuardianLogo
			_os.Write(sGuardianLogo, 9, true);
			//0 iGameId
			_os.Write(iGameId, 10);
		}
		/// <summary>
		/// Reading with required set to false means a sender that omits a tag, such as iGameId at
		/// 10, leaves that field at the value passed in rather than failing the read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sNick = _is.Read(this.sNick, 1, false);
			this.iLevel = _is.Read(this.iLevel, 2, false);
			this.lGuardianUid = _is.Read(this.lGuardianUid, 3, false);
			this.sGuardianNick = _is.Read(this.sGuardianNick, 4, false);
			this.eNoticeType = _is.Read(this.eNoticeType, 5, false);
			this.iOpenDays = _is.Read(this.iOpenDays, 6, false);
			this.iLastLevel = _is.Read(this.iLastLevel, 7, false);
			this.iNobleLevel = _is.Read(this.iNobleLevel, 8, false);
			this.sGuardianLogo = _is.Read(this.sGuardianLogo, 9, false);
			this.iGameId = _is.Read(this.iGameId, 10, false);
		}
		/// <summary>
		/// Field labels are passed as string literals, so renaming a property leaves the old label
		/// in this output unless these strings change too.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sNick, "sNick");
			_ds.Display(this.iLevel, "iLevel");
			_ds.Display(this.lGuardianUid, "lGuardianUid");
			_ds.Display(this.sGuardianNick, "sGuardianNick");
			_ds.Display(this.eNoticeType, "eNoticeType");
			_ds.Display(this.iOpenDays, "iOpenDays");
			_ds.Display(this.iLastLevel, "iLastLevel");
			_ds.Display(this.iNobleLevel, "iNobleLevel");
			_ds.Display(this.sGuardianLogo, "sGuardianLogo");
			_ds.Display(this.iGameId, "iGameId");
		}
		#endregion
	}
}
