/*
 * Promotion entry for the banner area, with an id, title, icon, background and button images, a
 * button jump URL and an extension map at tags 0 to 6. It shares its first five tags with
 * LiveBoxRevenueBannerDailyTask. Tag 5 here is the string sButtonUrl, however, where that struct
 * has the int iCanReceive, so bytes for one cannot be read as the other.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	public sealed class LiveBoxRevenueBannerPromotionTask : JceStruct
	{
		private int _iId = 0;
		/// <summary>
		///任务id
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
		private string _sIcon = "";
		/// <summary>
		///图标
		/// </summary>
		public string sIcon
		{
			get
			{
				return _sIcon;
			}
			set
			{
				_sIcon = value;
			}
		}
		private string _sBackImage = "";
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
		private string _sButtonImage = "";
		public string sButtonImage
		{
			get
			{
				return _sButtonImage;
			}
			set
			{
				_sButtonImage = value;
			}
		}
		private string _sButtonUrl = "";
		/// <summary>
		///跳转链接
		/// </summary>
		public string sButtonUrl
		{
			get
			{
				return _sButtonUrl;
			}
			set
			{
				_sButtonUrl = value;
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
			_os.Write(iId, 0);
			_os.Write(sTitle, 1, true);
			_os.Write(sIcon, 2, true);
			_os.Write(sBackImage, 3, true);
			_os.Write(sButtonImage, 4, true);
			_os.Write(sButtonUrl, 5, true);
			_os.Write(mpExtend, 6);
		}
		/// <summary>
		/// All seven reads are optional. For example, a payload carrying only iId and sButtonUrl
		/// yields empty strings for the title and images and leaves mpExtend null.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iId = _is.Read(iId, 0, false);
			sTitle = _is.Read(sTitle, 1, false);
			sIcon = _is.Read(sIcon, 2, false);
			sBackImage = _is.Read(sBackImage, 3, false);
			sButtonImage = _is.Read(sButtonImage, 4, false);
			sButtonUrl = _is.Read(sButtonUrl, 5, false);
			mpExtend = (Dictionary<string, string>)_is.Read(mpExtend, 6, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sIcon, "sIcon");
			_ds.Display(sBackImage, "sBackImage");
			_ds.Display(sButtonImage, "sButtonImage");
			_ds.Display(sButtonUrl, "sButtonUrl");
			_ds.Display(mpExtend, "mpExtend");
		}
	};
}
