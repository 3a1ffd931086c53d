/*
 * Describes a query for lottery entries: the user, the activity type, a window of start
 * timestamps, an optional pid filter and an offset/count page. WriteTo encodes them under tags 0
 * to 6 in declaration order, ReadFrom decodes the same tags, and Display lists them by name.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {

	/// <summary>
	///游戏竞猜查询请求
	/// </summary>
	public sealed class QueryLotteryReq : JceStruct {

		public UserId tUserId { get; set; }

		private int _iType = 0;

		//竞猜活动类型
		public int iType
		{
			get { return _iType;}
			set { this._iType = value;}
		}

		/// <summary>
		/// This bound and lStartTSUpperBound together form the start-time window, and both default
		/// to 0 when they are not set.
		/// </summary>
		private long _lStartTSLowerBound = 0L;

		//下界
		public long lStartTSLowerBound
		{
			get { return _lStartTSLowerBound;}
			set { this._lStartTSLowerBound = value;}
		}

		private long _lStartTSUpperBound = 0L;

		//上界
		public long lStartTSUpperBound
		{
			get { return _lStartTSUpperBound;}
			set { this._lStartTSUpperBound = value;}
		}

		private long _lPid = 0L;

		//假如指定了PID则只返回相关PID的数据
		public long lPid
		{
			get { return _lPid;}
			set { this._lPid = value;}
		}

		/// <summary>
		/// iOffset and iCount together select a page. For example, iOffset 20 with iCount 10 asks
		/// for ten entries that start after the first twenty.
		/// </summary>
		private int _iOffset = 0;

		//偏移量
		public int iOffset
		{
			get { return _iOffset;}
			set { this._iOffset = value;}
		}

		private int _iCount = 0;

		//从偏移量开始拉取的数量
		public int iCount
		{
			get { return _iCount;}
			set { this._iCount = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(iType, 1);
			_os.Write(lStartTSLowerBound, 2);
			_os.Write(lStartTSUpperBound, 3);
			_os.Write(lPid, 4);
			_os.Write(iOffset, 5);
			_os.Write(iCount, 6);
		}

		/// <summary>
		/// Every tag is read as optional with the current value as fallback, so a missing tag
		/// leaves a fresh object's numbers at 0.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId) _is.Read(this.tUserId, 0, false);
			this.iType = _is.Read(this.iType, 1, false);
			this.lStartTSLowerBound = _is.Read(this.lStartTSLowerBound, 2, false);
			this.lStartTSUpperBound = _is.Read(this.lStartTSUpperBound, 3, false);
			this.lPid = _is.Read(this.lPid, 4, false);
			this.iOffset = _is.Read(this.iOffset, 5, false);
			this.iCount = _is.Read(this.iCount, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserId, "tUserId");
			_ds.Display(this.iType, "iType");
			_ds.Display(this.lStartTSLowerBound, "lStartTSLowerBound");
			_ds.Display(this.lStartTSUpperBound, "lStartTSUpperBound");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.iOffset, "iOffset");
			_ds.Display(this.iCount, "iCount");
		}
	}
}
