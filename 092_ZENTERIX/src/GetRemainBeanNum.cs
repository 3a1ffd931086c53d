/*
 * Defines the request and response pair for a bean-count query. The request carries an anchor ID
 * (tId), a channel, a sub-channel, a bet ID, a team ID and odds. The response carries a result
 * code, a bet type, and remaining and total counts. Each class writes its properties to Jce tags 0
 * to 5 in WriteTo, reads them back from the same tags in ReadFrom, and prints them in that order
 * in Display. Writer and reader must agree on every tag number.
 */
namespace ZENTERIX
{
	using Wup.Jce;
	using System.Text;
	
	/// <summary>
	/// 获取竞猜统计信息 
	/// </summary>
	public sealed class GetRemainBeanNumReq : JceStruct 
	{
	
		/// <summary>
		/// 主播ID 
		/// </summary>
		public UserId tId { get; set; }
	
		/// <summary>
		/// 频道ID 
		/// </summary>
		private long _lTopSid = 0;
		/// <summary>
		/// 频道ID 
		/// </summary>
		public long lTopSid
		{
		    get { return _lTopSid; }
		    set { _lTopSid = value; }
		}
	
		/// <summary>
		/// 子频道ID 
		/// </summary>
		private long _lSubSid = 0;
		/// <summary>
		/// 子频道ID 
		/// </summary>
		public long lSubSid
		{
		    get { return _lSubSid; }
		    set { _lSubSid = value; }
		}
	
		/// <summary>
		/// 竞猜ID 
		/// </summary>
		private long _lPid = 0;
		/// <summary>
		/// 竞猜ID 
		/// </summary>
		public long lPid
		{
		    get { return _lPid; }
		    set { _lPid = value; }
		}
	
		/// <summary>
		/// 战队ID 
		/// </summary>
		private int _iUnitId = 0;
		/// <summary>
		/// 战队ID 
		/// </summary>
		public int iUnitId
		{
		    get { return _iUnitId; }
		    set { _iUnitId = value; }
		}
	
		/// <summary>
		/// 赔率(0-100) 
		/// </summary>
		private int _iBetOdds = 0;
		/// <summary>
		/// 赔率(0-100) 
		/// </summary>
		public int iBetOdds
		{
		    // The setter has no range check, so the 0-100 bound in the summary is not applied here
		    // and any int is stored and sent.
		    get { return _iBetOdds; }
		    set { _iBetOdds = value; }
		}
	
		public override void WriteTo(JceOutputStream _os)
		{
			// Calls stay in ascending tag order to match ReadFrom: 0 is tId, 1 is lTopSid, up to 5
			// for iBetOdds. Changing a number changes the wire layout for every peer. tId has no
			// initializer, so it is null until a caller assigns it.
			_os.Write(this.tId, 0);
			_os.Write(this.lTopSid, 1);
			_os.Write(this.lSubSid, 2);
			_os.Write(this.lPid, 3);
			_os.Write(this.iUnitId, 4);
			_os.Write(this.iBetOdds, 5);
		}
	
		public override void ReadFrom(JceInputStream _is)
		{
			// Each Read passes the current value as the fallback and false for required. A message
			// that lacks a tag leaves that property unchanged instead of failing.
			this.tId = _is.Read(this.tId, 0, false);
			this.lTopSid = _is.Read(this.lTopSid, 1, false);
			this.lSubSid = _is.Read(this.lSubSid, 2, false);
			this.lPid = _is.Read(this.lPid, 3, false);
			this.iUnitId = _is.Read(this.iUnitId, 4, false);
			this.iBetOdds = _is.Read(this.iBetOdds, 5, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
		    // JceDisplayer appends one labelled entry per call at the given indent level. The
		    // labels are property names, not tag numbers.
		    JceDisplayer _ds = new JceDisplayer(_os, _level);
		    _ds.Display(this.tId, "tId");
		    _ds.Display(this.lTopSid, "lTopSid");
		    _ds.Display(this.lSubSid, "lSubSid");
		    _ds.Display(this.lPid, "lPid");
		    _ds.Display(this.iUnitId, "iUnitId");
		    _ds.Display(this.iBetOdds, "iBetOdds");
		}
	}

	/// <summary>
	/// 获取竞猜统计信息 
	/// </summary>
	public sealed class GetRemainBeanNumRsp : JceStruct 
	{
	
		/// <summary>
		/// 0：成功，非0：失败 
		/// </summary>
		private int _iCode = 0;
		/// <summary>
		/// 0：成功，非0：失败 
		/// </summary>
		public int iCode
		{
		    get { return _iCode; }
		    set { _iCode = value; }
		}
	
		/// <summary>
		/// 种类
		/// </summary>
		private int _iBetType = 0;
		/// <summary>
		/// 种类
		/// </summary>
		public int iBetType
		{
		    get { return _iBetType; }
		    set { _iBetType = value; }
		}
	
		/// <summary>
		/// 战队投注剩余可投
		/// </summary>
		private int _iBetRemainNum = 0;
		/// <summary>
		/// 战队投注剩余可投
		/// </summary>
		public int iBetRemainNum
		{
		    get { return _iBetRemainNum; }
		    set { _iBetRemainNum = value; }
		}
	
		/// <summary>
		/// 战队投全部可投
		/// </summary>
		private int _iBuyAllNum = 0;
		/// <summary>
		/// 战队投全部可投
		/// </summary>
		public int iBuyAllNum
		{
		    get { return _iBuyAllNum; }
		    set { _iBuyAllNum = value; }
		}
	
		/// <summary>
		/// 战队投注剩余可投 Int 兼容
		/// </summary>
		private long _lBetRemainNum = 0;
		/// <summary>
		/// 战队投注剩余可投 Int 兼容
		/// </summary>
		public long lBetRemainNum
		{
		    get { return _lBetRemainNum; }
		    set { _lBetRemainNum = value; }
		}
	
		/// <summary>
		/// 战队投全部可投 Int 兼容
		/// </summary>
		private long _lBuyAllNum = 0;
		/// <summary>
		/// 战队投全部可投 Int 兼容
		/// </summary>
		public long lBuyAllNum
		{
		    get { return _lBuyAllNum; }
		    set { _lBuyAllNum = value; }
		}
	
		public override void WriteTo(JceOutputStream _os)
		{
			// Only iCode at tag 0 reports the outcome. The fields after it are written whatever
			// its value, so a failed reply still carries tags 1 to 5.
			_os.Write(this.iCode, 0);
			_os.Write(this.iBetType, 1);
			// The int counts at tags 2 and 3 and the long counts at tags 4 and 5 are separate
			// fields. Nothing in this class copies one into the other, so a pair only agrees if
			// the sender sets both.
			_os.Write(this.iBetRemainNum, 2);
			_os.Write(this.iBuyAllNum, 3);
			_os.Write(this.lBetRemainNum, 4);
			_os.Write(this.lBuyAllNum, 5);
		}
	
		public override void ReadFrom(JceInputStream _is)
		{
			// Reads the same six tags that WriteTo emits. A reply missing tag 4, for example,
			// keeps lBetRemainNum at its prior value, which is 0 on a new instance.
			this.iCode = _is.Read(this.iCode, 0, false);
			this.iBetType = _is.Read(this.iBetType, 1, false);
			this.iBetRemainNum = _is.Read(this.iBetRemainNum, 2, false);
			this.iBuyAllNum = _is.Read(this.iBuyAllNum, 3, false);
			this.lBetRemainNum = _is.Read(this.lBetRemainNum, 4, false);
			this.lBuyAllNum = _is.Read(this.lBuyAllNum, 5, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
		    JceDisplayer _ds = new JceDisplayer(_os, _level);
		    _ds.Display(this.iCode, "iCode");
		    _ds.Display(this.iBetType, "iBetType");
		    _ds.Display(this.iBetRemainNum, "iBetRemainNum");
		    _ds.Display(this.iBuyAllNum, "iBuyAllNum");
		    _ds.Display(this.lBetRemainNum, "lBetRemainNum");
		    _ds.Display(this.lBuyAllNum, "lBuyAllNum");
		}
	}
}
