/*
 * Response struct holding one message string at tag 0, defaulting to empty and left as is when a
 * read finds no tag 0.
 */
using System;
using System.Text;
using Wup.Jce;


namespace ZENTERIX
{
	public sealed class StopOrderInvitationRsp : JceStruct
	{
		public String sMessage
		{
			get { return _sMessage; }
			set { _sMessage = value; }
		}
		private String _sMessage = "";


		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMessage, 0, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sMessage = _is.Read(sMessage, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
		}
	}
}
