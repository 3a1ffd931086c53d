/*
 * Request for the box page, serialised over Jce as the user id, a source type, the page id, an ad
 * SDK parameter string and an extension map at tags 0 to 4. WriteTo and ReadFrom use the same tag
 * numbers and order, and Display prints each field by name.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	///拉取开加宝箱页面信息请求
	/// </summary>
	public sealed class GetLiveBoxPageReq : JceStruct
	{
		public UserId tId
		{
			get;
			set;
		} = null;

		private int _iFromType = 0;
		/// <summary>
		///请求来源类型：1-推荐tab
		/// </summary>
		public int iFromType
		{
			get
			{
				return _iFromType;
			}
			set
			{
				_iFromType = value;
			}
		}
		private long _lPid = 0;
		/// <summary>
		///宝箱页编号
		/// </summary>
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}
		private string _sAdSdkInfo = "";
		/// <summary>
		///adsdk业务参数
		/// </summary>
		public string sAdSdkInfo
		{
			get
			{
				return _sAdSdkInfo;
			}
			set
			{
				_sAdSdkInfo = value;
			}
		}
		/// <summary>
		///扩展信息
		/// </summary>
		public Dictionary<string, string> mpExtend
		{
			get;
			set;
		} = null;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(iFromType, 1);
			_os.Write(lPid, 2);
			_os.Write(sAdSdkInfo, 3, true);
			_os.Write(mpExtend, 4);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			iFromType = _is.Read(iFromType, 1, false);
			lPid = _is.Read(lPid, 2, false);
			sAdSdkInfo = _is.Read(sAdSdkInfo, 3, false);
			// The cast is needed because collection reads come back untyped. If tag 4 is missing,
			// mpExtend keeps its prior value, which is null for a new instance.
			mpExtend = (Dictionary<string, string>)_is.Read(mpExtend, 4, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(iFromType, "iFromType");
			_ds.Display(lPid, "lPid");
			_ds.Display(sAdSdkInfo, "sAdSdkInfo");
			_ds.Display(mpExtend, "mpExtend");
		}
	};
}
