/*
 * Holds one bet record for a user and moves it to and from a Jce stream. The record has a bet ID,
 * player names, status, side, amount, exchangeable total, odds, time and game name. WriteTo emits
 * the eleven properties under tags 0 to 10, ReadFrom reads the same tags back, and Display prints
 * them in that order. The string fields start as empty strings rather than null.
 */
namespace ZENTERIX
{
	using Wup.Jce;
	using System.Text;
	
	/// <summary>
	/// 我的竞猜记录
	/// </summary>
	public sealed class MyBetInfo : JceStruct 
	{
	
		/// <summary>
		/// 投注id
		/// </summary>
		private int _iBetId = 0;
		/// <summary>
		/// 投注id
		/// </summary>
		public int iBetId
		{
		    get { return _iBetId; }
		    set { _iBetId = value; }
		}
	
		/// <summary>
		/// 玩家名
		/// </summary>
		private string _sBankerName = "";
		/// <summary>
		/// 玩家名
		/// </summary>
		public string sBankerName
		{
		    get { return _sBankerName; }
		    set { _sBankerName = value; }
		}
	
		/// <summary>
		/// 表单状态:1.已下注,2.系统退币,3.已领取奖励
		/// </summary>
		private int _iOperationType = 0;
		/// <summary>
		/// 表单状态:1.已下注,2.系统退币,3.已领取奖励
		/// </summary>
		public int iOperationType
		{
		    // The summary names only codes 1 to 3. The property stores any int it is given, and a
		    // new record holds 0.
		    get { return _iOperationType; }
		    set { _iOperationType = value; }
		}
	
		/// <summary>
		/// 这次投注的红蓝方:1.蓝方,0.红方
		/// </summary>
		private int _iBetType = 0;
		/// <summary>
		/// 这次投注的红蓝方:1.蓝方,0.红方
		/// </summary>
		public int iBetType
		{
		    // The side is 1 for blue and 0 for red, so the default 0 reads as red rather than as
		    // unset.
		    get { return _iBetType; }
		    set { _iBetType = value; }
		}
	
		/// <summary>
		/// 所下BEAN的个数
		/// </summary>
		private int _iBetAmount = 0;
		/// <summary>
		/// 所下BEAN的个数
		/// </summary>
		public int iBetAmount
		{
		    get { return _iBetAmount; }
		    set { _iBetAmount = value; }
		}
	
		/// <summary>
		/// 可兑换总和，如果小于iBetAmount，下注套现时为1:0.5，否则按比例
		/// </summary>
		private int _iBetExchangeAmount = 0;
		/// <summary>
		/// 可兑换总和，如果小于iBetAmount，下注套现时为1:0.5，否则按比例
		/// </summary>
		public int iBetExchangeAmount
		{
		    // This class only stores and serialises the value. It does not itself make the
		    // comparison with iBetAmount that the summary describes.
		    get { return _iBetExchangeAmount; }
		    set { _iBetExchangeAmount = value; }
		}
	
		/// <summary>
		/// 赔率
		/// </summary>
		private int _iBetOdds = 0;
		/// <summary>
		/// 赔率
		/// </summary>
		public int iBetOdds
		{
		    get { return _iBetOdds; }
		    set { _iBetOdds = value; }
		}
	
		/// <summary>
		/// 下注的时间
		/// </summary>
		private long _lBetTime = 0;
		/// <summary>
		/// 下注的时间
		/// </summary>
		public long lBetTime
		{
		    // The time is carried as a raw long, with no unit or time-zone conversion applied
		    // here.
		    get { return _lBetTime; }
		    set { _lBetTime = value; }
		}
	
		/// <summary>
		/// 获奖的玩家名
		/// </summary>
		private string _sBetWinnerName = "";
		/// <summary>
		/// 获奖的玩家名
		/// </summary>
		public string sBetWinnerName
		{
		    get { return _sBetWinnerName; }
		    set { _sBetWinnerName = value; }
		}
	
		/// <summary>
		/// 游戏名
		/// </summary>
		private string _sGameName = "";
		/// <summary>
		/// 游戏名
		/// </summary>
		public string sGameName
		{
		    get { return _sGameName; }
		    set { _sGameName = value; }
		}
	
		/// <summary>
		/// 可兑换总和 Int 兼容
		/// </summary>
		private long _lBetExchangeAmount = 0;
		/// <summary>
		/// 可兑换总和 Int 兼容
		/// </summary>
		public long lBetExchangeAmount
		{
		    get { return _lBetExchangeAmount; }
		    set { _lBetExchangeAmount = value; }
		}
	
		public override void WriteTo(JceOutputStream _os)
		{
			// Tag numbers follow declaration order. The long lBetExchangeAmount sits at tag 10
			// after the strings and is separate from the int at tag 5.
			_os.Write(this.iBetId, 0);
			_os.Write(this.sBankerName, 1);
			_os.Write(this.iOperationType, 2);
			_os.Write(this.iBetType, 3);
			_os.Write(this.iBetAmount, 4);
			_os.Write(this.iBetExchangeAmount, 5);
			_os.Write(this.iBetOdds, 6);
			_os.Write(this.lBetTime, 7);
			_os.Write(this.sBetWinnerName, 8);
			_os.Write(this.sGameName, 9);
			_os.Write(this.lBetExchangeAmount, 10);
		}
	
		public override void ReadFrom(JceInputStream _is)
		{
			// Missing tags fall back to the current property values because required is false.
			// Reading into a reused instance can therefore leave fields from an earlier record.
			this.iBetId = _is.Read(this.iBetId, 0, false);
			this.sBankerName = _is.Read(this.sBankerName, 1, false);
			this.iOperationType = _is.Read(this.iOperationType, 2, false);
			this.iBetType = _is.Read(this.iBetType, 3, false);
			this.iBetAmount = _is.Read(this.iBetAmount, 4, false);
			this.iBetExchangeAmount = _is.Read(this.iBetExchangeAmount, 5, false);
			this.iBetOdds = _is.Read(this.iBetOdds, 6, false);
			this.lBetTime = _is.Read(this.lBetTime, 7, false);
			this.sBetWinnerName = _is.Read(this.sBetWinnerName, 8, false);
			this.sGameName = _is.Read(this.sGameName, 9, false);
			this.lBetExchangeAmount = _is.Read(this.lBetExchangeAmount, 10, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
		    // Prints the eleven fields in tag order, labelled with their property names, at the
		    // caller's indent level.
		    JceDisplayer _ds = new JceDisplayer(_os, _level);
		    _ds.Display(this.iBetId, "iBetId");
		    _ds.Display(this.sBankerName, "sBankerName");
		    _ds.Display(this.iOperationType, "iOperationType");
		    _ds.Display(this.iBetType, "iBetType");
		    _ds.Display(this.iBetAmount, "iBetAmount");
		    _ds.Display(this.iBetExchangeAmount, "iBetExchangeAmount");
		    _ds.Display(this.iBetOdds, "iBetOdds");
		    _ds.Display(this.lBetTime, "lBetTime");
		    _ds.Display(this.sBetWinnerName, "sBetWinnerName");
		    _ds.Display(this.sGameName, "sGameName");
		    _ds.Display(this.lBetExchangeAmount, "lBetExchangeAmount");
		}
	}
}
