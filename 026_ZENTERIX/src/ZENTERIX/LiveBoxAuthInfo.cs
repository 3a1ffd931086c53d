/*
 * Jce struct for a prompt with an id, title, body text, confirm and cancel button labels and an
 * action URL. These six fields are written and read at tags 0 to 5 in declaration order, and
 * Display prints the same six fields.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	public sealed class LiveBoxAuthInfo : JceStruct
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
		private string _sContent = "";
		public string sContent
		{
			get
			{
				return _sContent;
			}
			set
			{
				_sContent = value;
			}
		}
		private string _sConfirmButton = "";
		public string sConfirmButton
		{
			get
			{
				return _sConfirmButton;
			}
			set
			{
				_sConfirmButton = value;
			}
		}
		private string _sCancelButton = "";
		public string sCancelButton
		{
			get
			{
				return _sCancelButton;
			}
			set
			{
				_sCancelButton = value;
			}
		}
		private string _sActionUrl = "";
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
		/// Only iId is written with the plain int overload. The five strings all use the
		/// three-argument overload, as every string field in these structs does.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iId, 0);
			_os.Write(sTitle, 1, true);
			_os.Write(sContent, 2, true);
			_os.Write(sConfirmButton, 3, true);
			_os.Write(sCancelButton, 4, true);
			_os.Write(sActionUrl, 5, true);
		}
		/// <summary>
		/// Every tag is read as optional. A message carrying only some tags fills those fields and
		/// leaves the rest at their empty-string or zero defaults.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iId = _is.Read(iId, 0, false);
			sTitle = _is.Read(sTitle, 1, false);
			sContent = _is.Read(sContent, 2, false);
			sConfirmButton = _is.Read(sConfirmButton, 3, false);
			sCancelButton = _is.Read(sCancelButton, 4, false);
			sActionUrl = _is.Read(sActionUrl, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sContent, "sContent");
			_ds.Display(sConfirmButton, "sConfirmButton");
			_ds.Display(sCancelButton, "sCancelButton");
			_ds.Display(sActionUrl, "sActionUrl");
		}
	};
}
