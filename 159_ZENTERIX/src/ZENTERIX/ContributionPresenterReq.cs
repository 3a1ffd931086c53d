/*
 * Builds a request as a Jce struct of a UserId on tag 0 followed by three long ids on tags 1 to 3.
 * WriteTo, ReadFrom and Display all visit the four fields in that same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ContributionPresenterReq : JceStruct
	{
		/// <summary>
		/// This auto-property has no initializer, so it is null on a new object. The three long
		/// fields behind lPid, lTid and lSid start at 0.
		/// </summary>
		public UserId tUserId
		{
			get;
			set;
		}
		public long lPid
		{
			get
			{
				return this._lPid;
			}
			set
			{
				this._lPid = value;
			}
		}
		public long lTid
		{
			get
			{
				return this._lTid;
			}
			set
			{
				this._lTid = value;
			}
		}
		public long lSid
		{
			get
			{
				return this._lSid;
			}
			set
			{
				this._lSid = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.lTid, 2);
			_os.Write(this.lSid, 3);
		}
		/// <summary>
		/// Each long passes its current value as the fallback with the required flag off. A new
		/// object whose input has none of tags 1 to 3 therefore ends with all three at 0.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
			this.lPid = _is.Read(this.lPid, 1, false);
			this.lTid = _is.Read(this.lTid, 2, false);
			this.lSid = _is.Read(this.lSid, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tUserId, "tUserId");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.lTid, "lTid");
			jceDisplayer.Display(this.lSid, "lSid");
		}
		public ContributionPresenterReq()
		{
		}
		private long _lPid = (long)0;
		private long _lTid = (long)0;
		private long _lSid = (long)0;
	}
}
