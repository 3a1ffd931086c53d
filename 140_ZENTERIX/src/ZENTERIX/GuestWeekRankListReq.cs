/*
 * Sends a request as a JCE struct: a nested UserId at tag 0, lPid at tag 1 and the int eType at
 * tag 2. ReadFrom reads the same tags optionally, and Display lists them in that order.
 */
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuestWeekRankListReq : JceStruct
	{
		private long _lPid;

		public UserId tUserId
		{
			get;
			set;
		}

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		/// <summary>
		/// Auto-property of type int, written and read with the plain int overloads at tag 2.
		/// </summary>
		public int eType
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)tUserId, 0);
			_os.Write(lPid, 1);
			_os.Write(eType, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tUserId = (UserId)(object)_is.Read<UserId>(tUserId, 0, require: false);
			lPid = _is.Read(lPid, 1, require: false);
			eType = _is.Read(eType, 2, require: false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(tUserId, "tUserId");
			jceDisplayer.Display(lPid, "lPid");
			jceDisplayer.Display(eType, "eType");
		}
	}
}
