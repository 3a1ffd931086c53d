/*
 * A reply carrying one message string, kept under tag 0 by both WriteTo and ReadFrom and printed
 * by Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACSendOfficialServiceOrderInvitationMsgRsp : JceStruct
	{
		/// <summary>
		/// Starts as the empty string, which is also what ReadFrom leaves on a new object when the
		/// stream lacks tag 0.
		/// </summary>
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
