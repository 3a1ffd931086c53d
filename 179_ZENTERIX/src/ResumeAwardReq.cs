/*
 * Asks for a lottery's awards to be issued by hand. It names the user, the lottery id, the room
 * pid and the claim deadline in seconds. WriteTo and ReadFrom move these under tags 0 to 3 in the
 * same order, and Display prints them.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {

	/// <summary>
	///手动发放竞猜奖励接口，一个竞猜在领取截止时间后可发放
	/// </summary>
	public sealed class ResumeAwardReq : JceStruct {

		public UserId tUserId { get; set; }

		private long _lLotteryId = 0L;

		//竞猜订单号 拉取竞猜列表接口可获得
		public long lLotteryId
		{
			get { return _lLotteryId;}
			set { this._lLotteryId = value;}
		}

		private long _lPid = 0L;

		//房间pid
		public long lPid
		{
			get { return _lPid;}
			set { this._lPid = value;}
		}

		private long _lEndTS = 0L;

		//领取截至时间戳（s） 拉取竞猜列表接口可获得
		public long lEndTS
		{
			get { return _lEndTS;}
			set { this._lEndTS = value;}
		}

		/// <summary>
		/// The tags here must match ReadFrom and the receiving side. lPid and lEndTS are both
		/// longs, so swapping their tags would make each one decode silently into the other.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(lLotteryId, 1);
			_os.Write(lPid, 2);
			_os.Write(lEndTS, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId) _is.Read(this.tUserId, 0, false);
			this.lLotteryId = _is.Read(this.lLotteryId, 1, false);
			this.lPid = _is.Read(this.lPid, 2, false);
			this.lEndTS = _is.Read(this.lEndTS, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.lLotteryId, "lLotteryId");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.lEndTS, "lEndTS");
		}
	}
}
