/*
 * Asks for a page of nickname records. It sends a user identity, a uid and a nick to search by,
 * plus page number and page size, under tags 0 to 4. WriteTo and ReadFrom share that tag order,
 * and Display prints every field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class AdminUserNickSearchReq : JceStruct
	{
		public UserId tId { get; set; }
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
		/// <summary>
		/// Both paging fields start at 0, and nothing here checks their range, so a 0 is sent as it
		/// is.
		/// </summary>
		private int _iPageNum=default(int);
		public int iPageNum
		{
			get
			{
				return this._iPageNum;
			}
			set
			{
				this._iPageNum = value;
			}
		}
		private int _iPageSize=default(int);
		public int iPageSize
		{
			get
			{
				return this._iPageSize;
			}
			set
			{
				this._iPageSize = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lUid, 1);
			_os.Write(this.sNick, 2, false);
			_os.Write(this.iPageNum, 3);
			_os.Write(this.iPageSize, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// tId is read as a nested UserId struct under tag 0 and stays null on a new object if
			// that tag is missing.
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.sNick = _is.Read(this.sNick, 2, false);
			this.iPageNum = _is.Read(this.iPageNum, 3, false);
			this.iPageSize = _is.Read(this.iPageSize, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tId, "tId");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sNick, "sNick");
			jceDisplayer.Display(this.iPageNum, "iPageNum");
			jceDisplayer.Display(this.iPageSize, "iPageSize");
		}
	}
}
