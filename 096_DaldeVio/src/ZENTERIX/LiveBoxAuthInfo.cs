/*
 * Holds an authorization prompt for a live box: an int id plus five strings for the title,
 * content, confirm button, cancel button and action URL. WriteTo and ReadFrom map these six fields
 * to tags 0 to 5 in declaration order. Display prints them in that order for debug text. Every
 * string starts empty, so a fresh instance serializes without null strings unless a caller assigns
 * null.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class LiveBoxAuthInfo : JceStruct
	{
		/// <summary>
		/// Sent at tag 0 and 0 by default.
		/// </summary>
		private int _iId;
		public int iId
		{
			get { return _iId; }
			set
			{
				_iId = value;
			}
		}

		private string _sTitle = @"";
		public string sTitle
		{
			get { return _sTitle; }
			set
			{
				_sTitle = value;
			}
		}

		private string _sContent = @"";
		public string sContent
		{
			get { return _sContent; }
			set
			{
				_sContent = value;
			}
		}

		private string _sConfirmButton = @"";
		public string sConfirmButton
		{
			get { return _sConfirmButton; }
			set
			{
				_sConfirmButton = value;
			}
		}

		private string _sCancelButton = @"";
		public string sCancelButton
		{
			get { return _sCancelButton; }
			set
			{
				_sCancelButton = value;
			}
		}

		/// <summary>
		/// Sent at tag 5 as a plain string. Nothing here checks its format.
		/// </summary>
		private string _sActionUrl = @"";
		public string sActionUrl
		{
			get { return _sActionUrl; }
			set
			{
				_sActionUrl = value;
			}
		}

		/// <summary>
		/// Tags follow declaration order, from 0 for iId to 5 for sActionUrl. A new field would
		/// need an unused tag on both this side and ReadFrom.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.sTitle, 1, true);
			_os.Write(this.sContent, 2, true);
			_os.Write(this.sConfirmButton, 3, true);
			_os.Write(this.sCancelButton, 4, true);
			_os.Write(this.sActionUrl, 5, true);
		}

		/// <summary>
		/// Each read is optional, and each field's current value is passed to Read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.sTitle = _is.Read(this.sTitle, 1, false);
			this.sContent = _is.Read(this.sContent, 2, false);
			this.sConfirmButton = _is.Read(this.sConfirmButton, 3, false);
			this.sCancelButton = _is.Read(this.sCancelButton, 4, false);
			this.sActionUrl = _is.Read(this.sActionUrl, 5, false);
		}

		/// <summary>
		/// Prints fields by name through JceDisplayer at the given indent level. It does not change
		/// any state.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iId, "iId");
			_ds.Display(this.sTitle, "sTitle");
			_ds.Display(this.sContent, "sContent");
			_ds.Display(this.sConfirmButton, "sConfirmButton");
			_ds.Display(this.sCancelButton, "sCancelButton");
			_ds.Display(this.sActionUrl, "sActionUrl");
		}
	}
}
