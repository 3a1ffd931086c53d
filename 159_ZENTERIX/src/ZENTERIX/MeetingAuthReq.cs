/*
 * Describes a request to authenticate against a presenter's meeting: the caller identity, the
 * presenter uid and a password, serialised by JCE under tags 0, 1 and 2. ReadFrom and Display walk
 * the same fields in the same order as WriteTo.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class MeetingAuthReq : JceStruct
	{
		/// <summary>
		/// Has no initializer, so it stays null until set or read.
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}
		public long lPresenterUid
		{
			get
			{
				return this._lPresenterUid;
			}
			set
			{
				this._lPresenterUid = value;
			}
		}
		public string sPassword
		{
			get
			{
				return this._sPassword;
			}
			set
			{
				this._sPassword = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(this.lPresenterUid, 1);
			_os.Write(this.sPassword, 2, false);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
			this.sPassword = _is.Read(this.sPassword, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.lPresenterUid, "lPresenterUid");
			jceDisplayer.Display(this.sPassword, "sPassword");
		}
		private long _lPresenterUid = 0L;
		private string _sPassword = "";
	}
}
