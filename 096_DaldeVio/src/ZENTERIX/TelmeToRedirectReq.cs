/*
 * Carries a redirect request: a UserId at tag 0 and an action string at tag 1, written, read and
 * displayed in that order.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class TelmeToRedirectReq : JceStruct
	{
		/// <summary>
		/// Null by default. WriteTo passes it to the stream as it is.
		/// </summary>
		public UserId tId { get; set; } 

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
			_os.Write(this.tId, 0);
			_os.Write(this.sAction, 1, true);
		}

		/// <summary>
		/// Optional reads. The cast expects tag 0 to decode as a UserId.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.sAction = _is.Read(this.sAction, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.sAction, "sAction");
		}
	}
}
