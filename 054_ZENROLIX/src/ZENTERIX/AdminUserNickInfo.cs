/*
 * Records one nickname entry: uid, nick, avatar url, level, change time, change mode and operator
 * uid. WriteTo and ReadFrom use tags 0 and 1, then 3 to 7, so tag 2 is unused on both sides.
 * Display prints all seven fields by name. AdminUserNickSearchRsp carries a list of these records.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class AdminUserNickInfo : JceStruct
	{
		private long _lUid=default(long);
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
		private string _sNick="";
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
		private string _sAvatarUrl="";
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
		private int _iUserLevel=default(int);
		public int iUserLevel
		{
			get
			{
				return this._iUserLevel;
			}
			set
			{
				this._iUserLevel = value;
			}
		}
		private long _lChangeTime=default(long);
		public long lChangeTime
		{
			get
			{
				return this._lChangeTime;
			}
			set
			{
				this._lChangeTime = value;
			}
		}
		private int _iChangeMode=default(int);
		public int iChangeMode
		{
			get
			{
				return this._iChangeMode;
			}
			set
			{
				this._iChangeMode = value;
			}
		}
		private long _lOperatorUid=default(long);
		public long lOperatorUid
		{
			get
			{
				return this._lOperatorUid;
			}
			set
			{
				this._lOperatorUid = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sNick, 1, false);
			// This is tag 3, not 2, and the numbering must stay identical in ReadFrom, which also
			// reads sAvatarUrl from 3.
			_os.Write(this.sAvatarUrl, 3, false);
			_os.Write(this.iUserLevel, 4);
			_os.Write(this.lChangeTime, 5);
			_os.Write(this.iChangeMode, 6);
			_os.Write(this.lOperatorUid, 7);
		}

		/// <summary>
		/// Fields are read in the same ascending tag order that WriteTo uses, and each falls back
		/// to its current value when its tag is absent.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sNick = _is.Read(this.sNick, 1, false);
			this.sAvatarUrl = _is.Read(this.sAvatarUrl, 3, false);
			this.iUserLevel = _is.Read(this.iUserLevel, 4, false);
			this.lChangeTime = _is.Read(this.lChangeTime, 5, false);
			this.iChangeMode = _is.Read(this.iChangeMode, 6, false);
			this.lOperatorUid = _is.Read(this.lOperatorUid, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sNick, "sNick");
			jceDisplayer.Display(this.sAvatarUrl, "sAvatarUrl");
			jceDisplayer.Display(this.iUserLevel, "iUserLevel");
			jceDisplayer.Display(this.lChangeTime, "lChangeTime");
			jceDisplayer.Display(this.iChangeMode, "iChangeMode");
			jceDisplayer.Display(this.lOperatorUid, "lOperatorUid");
		}
	}
}
