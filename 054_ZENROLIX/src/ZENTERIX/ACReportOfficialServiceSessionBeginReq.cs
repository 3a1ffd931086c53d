/*
 * Carries a user identity and a session number as a Jce struct. WriteTo puts them under tags 0 and
 * 1, ReadFrom reads the same tags back, and Display prints both by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACReportOfficialServiceSessionBeginReq : JceStruct
	{
		/// <summary>
		/// Has no initialiser, so it stays null until assigned or filled by ReadFrom.
		/// </summary>
		public UserId tId { get; set; }
		private long _lSessionId=default(long);
		public long lSessionId
		{
			get
			{
				return this._lSessionId;
			}
			set
			{
				this._lSessionId = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lSessionId, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.lSessionId = _is.Read(this.lSessionId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tId, "tId");
			jceDisplayer.Display(this.lSessionId, "lSessionId");
		}
	}
}
