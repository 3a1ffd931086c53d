/*
 * Carries a request as a JCE struct: a nested UserId at tag 0, then lPid, iPage and iCount at tags
 * 1 to 3. WriteTo and ReadFrom use the same tag order, and Display mirrors it for debug text.
 */
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuardianScoreRankPanelReq : JceStruct
	{
		private long _lPid;

		private int _iPage;

		private int _iCount;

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

		public int iPage
		{
			get
			{
				return _iPage;
			}
			set
			{
				_iPage = value;
			}
		}

		public int iCount
		{
			get
			{
				return _iCount;
			}
			set
			{
				_iCount = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// tUserId has no initializer, so it is null unless the caller sets it before writing.
			_os.Write((JceStruct)tUserId, 0);
			_os.Write(lPid, 1);
			_os.Write(iPage, 2);
			_os.Write(iCount, 3);
		}

		/// <summary>
		/// Every read is optional, and each field falls back to its current value when its tag is
		/// missing.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			tUserId = (UserId)(object)_is.Read<UserId>(tUserId, 0, require: false);
			lPid = _is.Read(lPid, 1, require: false);
			iPage = _is.Read(iPage, 2, require: false);
			iCount = _is.Read(iCount, 3, require: false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(tUserId, "tUserId");
			jceDisplayer.Display(lPid, "lPid");
			jceDisplayer.Display(iPage, "iPage");
			jceDisplayer.Display(iCount, "iCount");
		}
	}
}
