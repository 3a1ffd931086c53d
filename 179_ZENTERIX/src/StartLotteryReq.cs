/*
 * Publishes a game lottery for a channel group and sub-group. It carries the user, the two channel
 * ids, the game id, a list of extra awards and how those awards are handed out. WriteTo and
 * ReadFrom carry these under tags 0 to 5 in declaration order, and Display prints them likewise.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX {

	/// <summary>
	///发布游戏竞猜接口 活动开始时间小于结束时间
	/// </summary>
	public sealed class StartLotteryReq : JceStruct {

		public UserId tUserId { get; set; }

		private long _lTid = 0L;

		//频道组id
		public long lTid
		{
			get { return _lTid;}
			set { this._lTid = value;}
		}

		private long _lSid = 0L;

		//子频道组id
		public long lSid
		{
			get { return _lSid;}
			set { this._lSid = value;}
		}

		private int _iGameId = 0;

		//游戏ID
		public int iGameId
		{
			get { return _iGameId;}
			set { this._iGameId = value;}
		}

		public List<LotteryAwardItem> vExtraAward { get; set; }

		private int _iExtraAwardMode = 0;

		//额外奖励的派发方式 0-发放到个人身上 1-发给某频道组
		public int iExtraAwardMode
		{
			get { return _iExtraAwardMode;}
			set { this._iExtraAwardMode = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(lTid, 1);
			_os.Write(lSid, 2);
			_os.Write(iGameId, 3);
			// The extra-award list goes out as one value under tag 4. ReadFrom passes the current
			// list in and casts the result back to List<LotteryAwardItem>, so the element type
			// must stay in step on both ends.
			_os.Write(this.vExtraAward, 4);
			_os.Write(iExtraAwardMode, 5);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId) _is.Read(this.tUserId, 0, false);
			this.lTid = _is.Read(this.lTid, 1, false);
			this.lSid = _is.Read(this.lSid, 2, false);
			this.iGameId = _is.Read(this.iGameId, 3, false);
			this.vExtraAward = (List<LotteryAwardItem>) _is.Read(this.vExtraAward, 4, false);
			this.iExtraAwardMode = _is.Read(this.iExtraAwardMode, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lTid, "lTid");
			_ds.Display(this.lSid, "lSid");
			_ds.Display(this.iGameId, "iGameId");
			_ds.Display(this.vExtraAward, "vExtraAward");
			_ds.Display(this.iExtraAwardMode, "iExtraAwardMode");
		}
	}
}
