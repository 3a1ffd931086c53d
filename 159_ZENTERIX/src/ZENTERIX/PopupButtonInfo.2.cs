/*
 * Describes a popup button by its title, an action URL string and an integer login status,
 * serialised by JCE under tags 0, 1 and 2.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class PopupButtonInfo : JceStruct
	{
		public string sTitle
		{
			get
			{
				return this._sTitle;
			}
			set
			{
				this._sTitle = value;
			}
		}
		public string sActionUrl
		{
			get
			{
				return this._sActionUrl;
			}
			set
			{
				this._sActionUrl = value;
			}
		}
		public int iLoginStatus
		{
			get
			{
				return this._iLoginStatus;
			}
			set
			{
				this._iLoginStatus = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sTitle, 0, false);
			_os.Write(this.sActionUrl, 1, false);
			_os.Write(this.iLoginStatus, 2);
		}
		/// <summary>
		/// Reads are optional, so a missing tag keeps the default: empty strings for the title and
		/// URL, and zero for iLoginStatus.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sTitle = _is.Read(this.sTitle, 0, false);
			this.sActionUrl = _is.Read(this.sActionUrl, 1, false);
			this.iLoginStatus = _is.Read(this.iLoginStatus, 2, false);
		}
		/// <summary>
		/// Display lists the three fields by name in tag order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sTitle, "sTitle");
			jceDisplayer.Display(this.sActionUrl, "sActionUrl");
			jceDisplayer.Display(this.iLoginStatus, "iLoginStatus");
		}
		private string _sTitle = "";
		private string _sActionUrl = "";
		private int _iLoginStatus = 0;
	}
}
