/*
 * Defines the request and response for querying pack counts. The request names an anchor ID (tId),
 * a channel and a sub-channel, written as Jce tags 0 to 2. The response returns a status code and
 * white and green pack counts, each as both an int and a long, under tags 0 to 4. Both classes
 * pair WriteTo and ReadFrom on matching tag numbers, and Display prints the fields in tag order.
 */
namespace ZENTERIX
{
	using Wup.Jce;
	using System.Text;
	
	/// <summary>
	/// 查询礼包个数
	/// </summary>
	public sealed class QueryPackageReq : JceStruct 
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
	
		public override void WriteTo(JceOutputStream _os)
		{
			// tId is a reference property with no initializer, so it is null until assigned.
			// lTopSid and lSubSid default to 0.
			_os.Write(this.tId, 0);
			_os.Write(this.lTopSid, 1);
			_os.Write(this.lSubSid, 2);
		}
	
		public override void ReadFrom(JceInputStream _is)
		{
			// Required is false for every tag. lTopSid and lSubSid keep their prior values when
			// tags 1 or 2 are missing from the message.
			this.tId = _is.Read(this.tId, 0, false);
			this.lTopSid = _is.Read(this.lTopSid, 1, false);
			this.lSubSid = _is.Read(this.lSubSid, 2, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
		    JceDisplayer _ds = new JceDisplayer(_os, _level);
		    _ds.Display(this.tId, "tId");
		    _ds.Display(this.lTopSid, "lTopSid");
		    _ds.Display(this.lSubSid, "lSubSid");
		}
	}

	/// <summary>
	/// 查询礼包个数
	/// </summary>
	public sealed class QueryPackageRsp : JceStruct 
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
		/// 每个用户白勇士礼包个数
		/// </summary>
		private int _iItemWhiteBeanCount = 0;
		/// <summary>
		/// 每个用户白勇士礼包个数
		/// </summary>
		public int iItemWhiteBeanCount
		{
		    get { return _iItemWhiteBeanCount; }
		    set { _iItemWhiteBeanCount = value; }
		}
	
		/// <summary>
		/// 每个用户绿勇士礼包个数
		/// </summary>
		private int _iItemGreenBeanCount = 0;
		/// <summary>
		/// 每个用户绿勇士礼包个数
		/// </summary>
		public int iItemGreenBeanCount
		{
		    get { return _iItemGreenBeanCount; }
		    set { _iItemGreenBeanCount = value; }
		}
	
		/// <summary>
		/// 每个用户白勇士礼包个数 Int 兼容
		/// </summary>
		private long _lItemWhiteBeanCount = 0;
		/// <summary>
		/// 每个用户白勇士礼包个数 Int 兼容
		/// </summary>
		public long lItemWhiteBeanCount
		{
		    get { return _lItemWhiteBeanCount; }
		    set { _lItemWhiteBeanCount = value; }
		}
	
		/// <summary>
		/// 每个用户绿勇士礼包个数 Int 兼容
		/// </summary>
		private long _lItemGreenBeanCount = 0;
		/// <summary>
		/// 每个用户绿勇士礼包个数 Int 兼容
		/// </summary>
		public long lItemGreenBeanCount
		{
		    get { return _lItemGreenBeanCount; }
		    set { _lItemGreenBeanCount = value; }
		}
	
		public override void WriteTo(JceOutputStream _os)
		{
			// Only tag 0 carries the outcome. The counts are written unconditionally, so a failed
			// reply still carries tags 1 to 4.
			_os.Write(this.iCode, 0);
			_os.Write(this.iItemWhiteBeanCount, 1);
			_os.Write(this.iItemGreenBeanCount, 2);
			// The long counts at tags 3 and 4 are independent of the int counts at tags 1 and 2. A
			// reader using only the long fields sees 0 unless the sender set them too.
			_os.Write(this.lItemWhiteBeanCount, 3);
			_os.Write(this.lItemGreenBeanCount, 4);
		}
	
		public override void ReadFrom(JceInputStream _is)
		{
			// Reads the five tags in the order WriteTo wrote them. An absent tag leaves its
			// property unchanged.
			this.iCode = _is.Read(this.iCode, 0, false);
			this.iItemWhiteBeanCount = _is.Read(this.iItemWhiteBeanCount, 1, false);
			this.iItemGreenBeanCount = _is.Read(this.iItemGreenBeanCount, 2, false);
			this.lItemWhiteBeanCount = _is.Read(this.lItemWhiteBeanCount, 3, false);
			this.lItemGreenBeanCount = _is.Read(this.lItemGreenBeanCount, 4, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
		    // Prints the five fields, labelled with their property names, at the caller's indent
		    // level.
		    JceDisplayer _ds = new JceDisplayer(_os, _level);
		    _ds.Display(this.iCode, "iCode");
		    _ds.Display(this.iItemWhiteBeanCount, "iItemWhiteBeanCount");
		    _ds.Display(this.iItemGreenBeanCount, "iItemGreenBeanCount");
		    _ds.Display(this.lItemWhiteBeanCount, "lItemWhiteBeanCount");
		    _ds.Display(this.lItemGreenBeanCount, "lItemGreenBeanCount");
		}
	}
}
