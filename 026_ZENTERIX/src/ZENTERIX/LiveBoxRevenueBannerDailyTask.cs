/*
 * Banner-area task entry holding an id, title, icon, background and button images, a claimable
 * flag and an extension map. These are encoded at tags 0 to 6 in both WriteTo and ReadFrom, and
 * Display lists them in the same order.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	public sealed class LiveBoxRevenueBannerDailyTask : JceStruct
	{
		private int _iId = 0;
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
		/// <summary>
		/// Defaults to 0, so an entry decoded without tag 5 reports that it cannot be claimed.
		/// </summary>
		private int _iCanReceive = 0;
		/// <summary>
		///是否可以领取，用于控制红点
		/// </summary>
		public int iCanReceive
		{
			get
			{
				return _iCanReceive;
			}
			set
			{
				_iCanReceive = value;
			}
		}
		public Dictionary<string, string> mpExtend
		{
			get;
			set;
		} = null;

		/// <summary>
		/// Unlike LiveBoxRevenueBannerPromotionTask, this struct has no button URL, so tag 5 here
		/// is the int flag rather than a string. The two structs cannot decode each other's bytes.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iId, 0);
			_os.Write(sTitle, 1, true);
			_os.Write(sIcon, 2, true);
			_os.Write(sBackImage, 3, true);
			_os.Write(sButtonImage, 4, true);
			_os.Write(iCanReceive, 5);
			_os.Write(mpExtend, 6);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			iId = _is.Read(iId, 0, false);
			sTitle = _is.Read(sTitle, 1, false);
			sIcon = _is.Read(sIcon, 2, false);
			sBackImage = _is.Read(sBackImage, 3, false);
			sButtonImage = _is.Read(sButtonImage, 4, false);
			iCanReceive = _is.Read(iCanReceive, 5, false);
			// mpExtend stays null when tag 6 is absent on a new instance; unlike the string
			// fields, it has no empty default.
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
			_ds.Display(iCanReceive, "iCanReceive");
			_ds.Display(mpExtend, "mpExtend");
		}
	};
}
