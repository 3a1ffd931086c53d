/*
 * Holds the message string answering a stop-invitation request; WriteTo and ReadFrom both use tag
 * 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class StopOrderInvitationRsp : JceStruct
	{
		/// <summary>
		/// 字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private string _sMessage = "";

		public string sMessage
		{
			get => _sMessage;
			set => _sMessage = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMessage, 0, true);
		}

		/// <summary>
		/// Read as optional, so an absent tag returns the current value.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			sMessage = _is.Read(sMessage, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(sMessage, "sMessage");
		}
	}
}
