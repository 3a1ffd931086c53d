/*
 * Carries a redirect reply: a message string at tag 0 and an action string at tag 1. Both fields
 * start empty and are written, read and displayed in tag order.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class TelmeToRedirectRsp : JceStruct
	{

		private string _sMessage = @"";
		public string sMessage
		{
			get { return _sMessage; }
			set
			{
				_sMessage = value;
			}
		}

		/// <summary>
		/// Action string at tag 1, the same tag that the request uses for its own sAction.
		/// </summary>
		private string _sAction = @"";
		public string sAction
		{
			get { return _sAction; }
			set
			{
				_sAction = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sMessage, 0, true);
			_os.Write(this.sAction, 1, true);
		}

		/// <summary>
		/// Optional reads for both tags, so a missing tag falls back to the value passed in, which
		/// starts as an empty string.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sMessage = _is.Read(this.sMessage, 0, false);
			this.sAction = _is.Read(this.sAction, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sMessage, "sMessage");
			_ds.Display(this.sAction, "sAction");
		}
	}
}
