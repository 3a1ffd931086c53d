/*
 * Holds a single message string that WriteTo and ReadFrom exchange under tag 0 and Display prints
 * by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACReportOfficialServiceSessionBeginRsp : JceStruct
	{
		private string _sMessage="";
		public string sMessage
		{
			get
			{
				return this._sMessage;
			}
			set
			{
				this._sMessage = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sMessage, 0, false);
		}

		/// <summary>
		/// The current value is handed to Read as its fallback, so on a new object a stream without
		/// tag 0 leaves the empty string.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sMessage = _is.Read(this.sMessage, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sMessage, "sMessage");
		}
	}
}
