/*
 * Holds a notification with an int type and a message string, under tags 0 and 1.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class RalvaZaNotify : JceStruct
	{
		/// <summary>
		/// A plain int auto-property that defaults to 0, although its name has an e prefix.
		/// </summary>
		public int eNotifyType { get; set; } 

		private string _sMsg = @"";
		public string sMsg
		{
			get { return _sMsg; }
			set
			{
				_sMsg = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.eNotifyType, 0);
			_os.Write(this.sMsg, 1, true);
		}

		/// <summary>
		/// Both reads are optional, and each field's current value is passed to Read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.eNotifyType = _is.Read(this.eNotifyType, 0, false);
			this.sMsg = _is.Read(this.sMsg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.eNotifyType, "eNotifyType");
			_ds.Display(this.sMsg, "sMsg");
		}
	}
}
