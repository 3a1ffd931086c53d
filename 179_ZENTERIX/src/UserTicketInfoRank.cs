/*
 * Holds one row of the ticket leaderboard. It has the same user id, YY id, nickname, avatar and
 * ticket count as UserTicketInfo under tags 0 to 4, plus a rank under tag 5. WriteTo, ReadFrom and
 * Display handle the six fields in tag order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {

	/// <summary>
	///奖券排行榜结构信息
	/// </summary>
	public sealed class UserTicketInfoRank : JceStruct {

		private long _lUid = 0L;

		//用户ID
		public long lUid
		{
			get { return _lUid;}
			set { this._lUid = value;}
		}

		private long _lYYid = 0L;

		//用户YYID
		public long lYYid
		{
			get { return _lYYid;}
			set { this._lYYid = value;}
		}

		private string _sNickName = "";

		//用户昵称
		public string sNickName
		{
			get { return _sNickName;}
			set { this._sNickName = value;}
		}

		private string _sLogo = "";

		//用户头像
		public string sLogo
		{
			get { return _sLogo;}
			set { this._sLogo = value;}
		}

		private int _iTicketNum = 0;

		//奖券个数
		public int iTicketNum
		{
			get { return _iTicketNum;}
			set { this._iTicketNum = value;}
		}

		/// <summary>
		/// The rank has no description. It defaults to 0 and is the only field that UserTicketInfo
		/// lacks.
		/// </summary>
		private int _iRank = 0;

		public int iRank
		{
			get { return _iRank;}
			set { this._iRank = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(lYYid, 1);
			_os.Write(sNickName, 2, false);
			_os.Write(sLogo, 3, false);
			_os.Write(iTicketNum, 4);
			_os.Write(iRank, 5);
		}

		/// <summary>
		/// Reads pass each field's current value as the fallback. So decoding a UserTicketInfo
		/// encoding here leaves iRank at 0 on a fresh object.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.lYYid = _is.Read(this.lYYid, 1, false);
			this.sNickName = _is.Read(this.sNickName, 2, false);
			this.sLogo = _is.Read(this.sLogo, 3, false);
			this.iTicketNum = _is.Read(this.iTicketNum, 4, false);
			this.iRank = _is.Read(this.iRank, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.lYYid, "lYYid");
			_ds.Display(this.sNickName, "sNickName");
			_ds.Display(this.sLogo, "sLogo");
			_ds.Display(this.iTicketNum, "iTicketNum");
			_ds.Display(this.iRank, "iRank");
		}
	}
}
