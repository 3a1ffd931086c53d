/*
 * Identifies a session to clear, using a Jce struct that holds a UserId on tag 0 and a long
 * session id on tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ClearMFCharmReq : JceStruct
	{
		/// <summary>
		/// This is null until assigned, because the auto-property has no initializer. lSessionId,
		/// by contrast, starts at 0.
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}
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
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.lSessionId, "lSessionId");
		}
		private long _lSessionId = (long)0;
	}
}
