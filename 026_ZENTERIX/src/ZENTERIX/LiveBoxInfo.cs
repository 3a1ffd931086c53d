/*
 * Describes one box on the page: ids and type codes, a status, a countdown in milliseconds, a jump
 * URL, a LiveBoxTemplate, a list of LiveBoxAward entries and a string extension map. WriteTo and
 * ReadFrom use tags 0 to 9 in declaration order, so the nested template and award list are encoded
 * inside this struct's own stream. Display walks the same ten fields. LiveBoxPannelModule carries
 * these boxes as its vBox list.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	///宝箱信息
	/// </summary>
	public sealed class LiveBoxInfo : JceStruct
	{
		private int _iId = 0;
		/// <summary>
		///宝箱ID
		/// </summary>
		public int iId
		{
			get
			{
				return _iId;
			}
			set
			{
				_iId = value;
			}
		}
		private int _iResourceType = 0;
		/// <summary>
		///资源类型：0-Lottie
		/// </summary>
		public int iResourceType
		{
			get
			{
				return _iResourceType;
			}
			set
			{
				_iResourceType = value;
			}
		}
		private int _iOptType = 0;
		/// <summary>
		///操作方式：1-任务；2-跳转
		/// </summary>
		public int iOptType
		{
			get
			{
				return _iOptType;
			}
			set
			{
				_iOptType = value;
			}
		}
		private int _iBizType = 0;
		public int iBizType
		{
			get
			{
				return _iBizType;
			}
			set
			{
				_iBizType = value;
			}
		}
		/// <summary>
		/// The default 0 is the first status in the list below, so a box decoded without tag 4
		/// comes out as status 0.
		/// </summary>
		private int _iStatus = 0;
		/// <summary>
		///宝箱状态: 0-不可点击; 1-可点击; 2-可领取; 3-试用中; 4-试用过期不可点击; 5-试用过期可点击; 6-已领取
		/// </summary>
		public int iStatus
		{
			get
			{
				return _iStatus;
			}
			set
			{
				_iStatus = value;
			}
		}
		/// <summary>
		/// The value is in milliseconds and stored as an int, so the longest countdown it can hold
		/// is 2,147,483,647 ms, roughly 24.8 days. For example, 30000 means a 30-second wait.
		/// </summary>
		private int _iTimeWait = 0;
		/// <summary>
		///宝箱倒计时时间，单位毫秒：此参数>0 显示自定义“前往”，弹看视屏窗，倒计时结束，领取宝箱 ；此参数<=0 点击直接跳转“前往”。客户端控制宝箱倒计时，计时完毕可以领取宝箱。
		/// </summary>
		public int iTimeWait
		{
			get
			{
				return _iTimeWait;
			}
			set
			{
				_iTimeWait = value;
			}
		}
		private string _sActionUrl = "";
		/// <summary>
		///宝箱点击后的跳转 h5 地址
		/// </summary>
		public string sActionUrl
		{
			get
			{
				return _sActionUrl;
			}
			set
			{
				_sActionUrl = value;
			}
		}
		/// <summary>
		///动画模板
		/// </summary>
		public LiveBoxTemplate tTemplate
		{
			get;
			set;
		} = null;

		/// <summary>
		///资源列表
		/// </summary>
		public List<LiveBoxAward> vAward
		{
			get;
			set;
		} = null;

		/// <summary>
		///扩展信息：iRoundStart-本轮开始时间；iRoundTotal-本轮总领奖次数；iLuckyIndex-当前选中的开启宝箱动效标志；iRoundNum-当前完成轮次；iRewardNum-领奖次数
		/// </summary>
		public Dictionary<string, string> mpExtend
		{
			get;
			set;
		} = null;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iId, 0);
			_os.Write(iResourceType, 1);
			_os.Write(iOptType, 2);
			_os.Write(iBizType, 3);
			_os.Write(iStatus, 4);
			_os.Write(iTimeWait, 5);
			_os.Write(sActionUrl, 6, true);
			_os.Write(tTemplate, 7);
			_os.Write(vAward, 8);
			_os.Write(mpExtend, 9);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			iId = _is.Read(iId, 0, false);
			iResourceType = _is.Read(iResourceType, 1, false);
			iOptType = _is.Read(iOptType, 2, false);
			iBizType = _is.Read(iBizType, 3, false);
			iStatus = _is.Read(iStatus, 4, false);
			iTimeWait = _is.Read(iTimeWait, 5, false);
			sActionUrl = _is.Read(sActionUrl, 6, false);
			// The template and award list are cast back from untyped reads. Both stay null on a
			// new instance when their tags are absent, so check them before use.
			tTemplate = (LiveBoxTemplate)_is.Read(tTemplate, 7, false);
			vAward = (List<LiveBoxAward>)_is.Read(vAward, 8, false);
			// mpExtend values are strings, so numeric entries such as iRoundNum must be parsed by
			// the caller. A key that was not sent is simply absent from the map.
			mpExtend = (Dictionary<string, string>)_is.Read(mpExtend, 9, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(iResourceType, "iResourceType");
			_ds.Display(iOptType, "iOptType");
			_ds.Display(iBizType, "iBizType");
			_ds.Display(iStatus, "iStatus");
			_ds.Display(iTimeWait, "iTimeWait");
			_ds.Display(sActionUrl, "sActionUrl");
			_ds.Display(tTemplate, "tTemplate");
			_ds.Display(vAward, "vAward");
			_ds.Display(mpExtend, "mpExtend");
		}
	};
}
