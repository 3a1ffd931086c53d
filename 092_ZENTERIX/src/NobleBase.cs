namespace ZENTERIX
{
	using Wup.Jce;
	using System.Text;
	
	/// <summary>
	/// Membership-tier record: owner, tier, validity window and status for one user.
	/// </summary>
	public sealed partial class NobleBase : JceStruct 
	{
	
		/// <summary>
		/// 用户UID
		/// </summary>
		private long _lUid = 0;
		/// <summary>
		/// 用户UID
		/// </summary>
		public long lUid
		{
		    get { return _lUid; }
		    set { _lUid = value; }
		}
	
		/// <summary>
		/// 用户昵称
		/// </summary>
		private string _sNickName = "";
		/// <summary>
		/// 用户昵称
		/// </summary>
		public string sNickName
		{
		    get { return _sNickName; }
		    set { _sNickName = value; }
		}
	
		/// <summary>
		/// 贵族等级 1＝子爵， 2＝伯爵，3＝公爵，4＝国王，5＝皇帝
		/// </summary>
		private int _iLevel = 0;
		/// <summary>
		/// 贵族等级 1＝子爵， 2＝伯爵，3＝公爵，4＝国王，5＝皇帝
		/// </summary>
		public int iLevel
		{
		    get { return _iLevel; }
		    set { _iLevel = value; }
		}
	
		/// <summary>
		/// 道具名字
		/// </summary>
		private string _sName = "";
		/// <summary>
		/// 道具名字
		/// </summary>
		public string sName
		{
		    get { return _sName; }
		    set { _sName = value; }
		}
	
		/// <summary>
		/// 宠物： 0＝猫， 1＝狗 ， 2＝龙 
		/// </summary>
		private int _iPet = 0;
		/// <summary>
		/// 宠物： 0＝猫， 1＝狗 ， 2＝龙 
		/// </summary>
		public int iPet
		{
		    get { return _iPet; }
		    set { _iPet = value; }
		}
	
		/// <summary>
		/// 虚拟物品展示ID
		/// </summary>
		private long _lPid = 0;
		/// <summary>
		/// 虚拟物品展示ID
		/// </summary>
		public long lPid
		{
		    get { return _lPid; }
		    set { _lPid = value; }
		}
	
		/// <summary>
		/// 虚拟订单ID
		/// </summary>
		private long _lTid = 0;
		/// <summary>
		/// 虚拟订单ID
		/// </summary>
		public long lTid
		{
		    get { return _lTid; }
		    set { _lTid = value; }
		}
	
		/// <summary>
		/// 频道ID
		/// </summary>
		private long _lSid = 0;
		/// <summary>
		/// 频道ID
		/// </summary>
		public long lSid
		{
		    get { return _lSid; }
		    set { _lSid = value; }
		}
	
		/// <summary>
		/// 虚拟物品过期时间
		/// </summary>
		private long _lStartTime = 0;
		/// <summary>
		/// 虚拟物品过期时间
		/// </summary>
		public long lStartTime
		{
		    get { return _lStartTime; }
		    set { _lStartTime = value; }
		}
	
		/// <summary>
		/// 虚拟物品过期时间
		/// </summary>
		private long _lEndTime = 0;
		/// <summary>
		/// 虚拟物品过期时间
		/// </summary>
		public long lEndTime
		{
		    get { return _lEndTime; }
		    set { _lEndTime = value; }
		}
	
		/// <summary>
		/// 爵位剩余天数，计算好后返回
		/// </summary>
		private int _iLeftDay = 0;
		/// <summary>
		/// 爵位剩余天数，计算好后返回
		/// </summary>
		public int iLeftDay
		{
		    get { return _iLeftDay; }
		    set { _iLeftDay = value; }
		}
	
		/// <summary>
		/// 0失效 1开通 2续费 3过期退费,4过期,6回退
		/// </summary>
		private int _iStatus = 0;
		/// <summary>
		/// 0失效 1开通 2续费 3过期退费,4过期,6回退
		/// </summary>
		public int iStatus
		{
		    get { return _iStatus; }
		    set { _iStatus = value; }
		}
	
		/// <summary>
		/// 0紫钻1 子爵位贵族 2伯爵位贵族 3 公爵位贵族 4 国王位贵族 5 皇帝爵位贵族  6.子爵位贵族（VIP） 7.伯爵位贵族（VIP） 8.公爵位贵族（VIP） 9.国王位贵族（VIP） 10.皇帝位贵族（VIP）
		/// </summary>
		private int _iOpenFlag = 0;
		/// <summary>
		/// 0紫钻1 子爵位贵族 2伯爵位贵族 3 公爵位贵族 4 国王位贵族 5 皇帝爵位贵族  6.子爵位贵族（VIP） 7.伯爵位贵族（VIP） 8.公爵位贵族（VIP） 9.国王位贵族（VIP） 10.皇帝位贵族（VIP）
		/// </summary>
		public int iOpenFlag
		{
		    get { return _iOpenFlag; }
		    set { _iOpenFlag = value; }
		}
	
		/// <summary>
		/// 开通时长（月份数）
		/// </summary>
		private int _iMonths = 0;
		/// <summary>
		/// 开通时长（月份数）
		/// </summary>
		public int iMonths
		{
		    get { return _iMonths; }
		    set { _iMonths = value; }
		}
	
		/// <summary>
		/// 赠送者昵称
		/// </summary>
		private string _sPNickName = "";
		/// <summary>
		/// 赠送者昵称
		/// </summary>
		public string sPNickName
		{
		    get { return _sPNickName; }
		    set { _sPNickName = value; }
		}
	
		/// <summary>
		/// 短sid
		/// </summary>
		private long _lShortSid = 0;
		/// <summary>
		/// 短sid
		/// </summary>
		public long lShortSid
		{
		    get { return _lShortSid; }
		    set { _lShortSid = value; }
		}
	
		/// <summary>
		/// Sixteen fields under tags 0 to 15, in declaration order; ReadFrom and Display follow the
		/// same order.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sNickName, 1);
			_os.Write(this.iLevel, 2);
			_os.Write(this.sName, 3);
			_os.Write(this.iPet, 4);
			_os.Write(this.lPid, 5);
			_os.Write(this.lTid, 6);
			_os.Write(this.lSid, 7);
			_os.Write(this.lStartTime, 8);
			_os.Write(this.lEndTime, 9);
			_os.Write(this.iLeftDay, 10);
			_os.Write(this.iStatus, 11);
			_os.Write(this.iOpenFlag, 12);
			_os.Write(this.iMonths, 13);
			_os.Write(this.sPNickName, 14);
			_os.Write(this.lShortSid, 15);
		}
	
		/// <summary>
		/// Optional reads leave string fields at "" and numeric fields at 0 when a tag is absent,
		/// so 0 in iLevel or iStatus can also mean the tag was not sent.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sNickName = _is.Read(this.sNickName, 1, false);
			this.iLevel = _is.Read(this.iLevel, 2, false);
			this.sName = _is.Read(this.sName, 3, false);
			this.iPet = _is.Read(this.iPet, 4, false);
			this.lPid = _is.Read(this.lPid, 5, false);
			this.lTid = _is.Read(this.lTid, 6, false);
			this.lSid = _is.Read(this.lSid, 7, false);
			this.lStartTime = _is.Read(this.lStartTime, 8, false);
			this.lEndTime = _is.Read(this.lEndTime, 9, false);
			this.iLeftDay = _is.Read(this.iLeftDay, 10, false);
			this.iStatus = _is.Read(this.iStatus, 11, false);
			this.iOpenFlag = _is.Read(this.iOpenFlag, 12, false);
			this.iMonths = _is.Read(this.iMonths, 13, false);
			this.sPNickName = _is.Read(this.sPNickName, 14, false);
			this.lShortSid = _is.Read(this.lShortSid, 15, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
		    JceDisplayer _ds = new JceDisplayer(_os, _level);
		    _ds.Display(this.lUid, "lUid");
		    _ds.Display(this.sNickName, "sNickName");
		    _ds.Display(this.iLevel, "iLevel");
		    _ds.Display(this.sName, "sName");
		    _ds.Display(this.iPet, "iPet");
		    _ds.Display(this.lPid, "lPid");
		    _ds.Display(this.lTid, "lTid");
		    _ds.Display(this.lSid, "lSid");
		    _ds.Display(this.lStartTime, "lStartTime");
		    _ds.Display(this.lEndTime, "lEndTime");
		    _ds.Display(this.iLeftDay, "iLeftDay");
		    _ds.Display(this.iStatus, "iStatus");
		    _ds.Display(this.iOpenFlag, "iOpenFlag");
		    _ds.Display(this.iMonths, "iMonths");
		    _ds.Display(this.sPNickName, "sPNickName");
		    _ds.Display(this.lShortSid, "lShortSid");
		}
	}
}
