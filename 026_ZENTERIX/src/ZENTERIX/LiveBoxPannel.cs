/*
 * Holds a box panel's header: id, title, subtitle, background image, icon jump URL, a
 * one-click-claim flag and a rules URL. WriteTo emits them at tags 0 to 6 in that order, ReadFrom
 * reads the same tags as optional, and Display prints them. LiveBoxPannelModule embeds one of
 * these as tPannel ahead of its box list.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	///宝箱面板
	/// </summary>
	public sealed class LiveBoxPannel : JceStruct
	{
		private int _iId = 0;
		/// <summary>
		///面板ID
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
		private string _sTitle = "";
		/// <summary>
		///标题
		/// </summary>
		public string sTitle
		{
			get
			{
				return _sTitle;
			}
			set
			{
				_sTitle = value;
			}
		}
		private string _sSubTitle = "";
		/// <summary>
		///副标题
		/// </summary>
		public string sSubTitle
		{
			get
			{
				return _sSubTitle;
			}
			set
			{
				_sSubTitle = value;
			}
		}
		private string _sBackImage = "";
		/// <summary>
		///背景图片
		/// </summary>
		public string sBackImage
		{
			get
			{
				return _sBackImage;
			}
			set
			{
				_sBackImage = value;
			}
		}
		private string _sActionUrl = "";
		/// <summary>
		///图标点击跳转地址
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
		/// An int used as a yes/no flag per its summary. The default 0 is what remains when tag 5
		/// is absent, and the shown code does not limit the value to 0 or 1.
		/// </summary>
		private int _iIsOneClickAward = 0;
		/// <summary>
		///是否展示一键领取
		/// </summary>
		public int iIsOneClickAward
		{
			get
			{
				return _iIsOneClickAward;
			}
			set
			{
				_iIsOneClickAward = value;
			}
		}
		private string _sRuleUrl = "";
		/// <summary>
		///规则tips跳转url
		/// </summary>
		public string sRuleUrl
		{
			get
			{
				return _sRuleUrl;
			}
			set
			{
				_sRuleUrl = value;
			}
		}
		/// <summary>
		/// Tags are written in ascending order, 0 through 6, and ReadFrom reads them in the same
		/// order. Keeping both ascending is how the two sides stay in step.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iId, 0);
			_os.Write(sTitle, 1, true);
			_os.Write(sSubTitle, 2, true);
			_os.Write(sBackImage, 3, true);
			_os.Write(sActionUrl, 4, true);
			_os.Write(iIsOneClickAward, 5);
			_os.Write(sRuleUrl, 6, true);
		}
		/// <summary>
		/// Each read passes the current value as the fallback, so on a new instance a missing
		/// string tag yields an empty string and a missing tag 5 yields 0.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iId = _is.Read(iId, 0, false);
			sTitle = _is.Read(sTitle, 1, false);
			sSubTitle = _is.Read(sSubTitle, 2, false);
			sBackImage = _is.Read(sBackImage, 3, false);
			sActionUrl = _is.Read(sActionUrl, 4, false);
			iIsOneClickAward = _is.Read(iIsOneClickAward, 5, false);
			sRuleUrl = _is.Read(sRuleUrl, 6, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sSubTitle, "sSubTitle");
			_ds.Display(sBackImage, "sBackImage");
			_ds.Display(sActionUrl, "sActionUrl");
			_ds.Display(iIsOneClickAward, "iIsOneClickAward");
			_ds.Display(sRuleUrl, "sRuleUrl");
		}
	};
}
