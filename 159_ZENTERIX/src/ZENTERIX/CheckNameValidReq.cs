/*
 * Sends a name to be checked as a Jce struct: a UserId on tag 0, then a type string on tag 1 and
 * the name on tag 2. Both strings start empty.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class CheckNameValidReq : JceStruct
	{
		/// <summary>
		/// The nested UserId has no initializer and is null until assigned. ReadFrom passes that
		/// value as the fallback for tag 0.
		/// </summary>
		public UserId tUserId
		{
			get;
			set;
		}
		public string sType
		{
			get
			{
				return this._sType;
			}
			set
			{
				this._sType = value;
			}
		}
		public string sName
		{
			get
			{
				return this._sName;
			}
			set
			{
				this._sName = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.sType, 1, false);
			_os.Write(this.sName, 2, false);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
			this.sType = _is.Read(this.sType, 1, false);
			this.sName = _is.Read(this.sName, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tUserId, "tUserId");
			jceDisplayer.Display(this.sType, "sType");
			jceDisplayer.Display(this.sName, "sName");
		}
		public CheckNameValidReq()
		{
		}
		private string _sType = "";
		private string _sName = "";
	}
}
