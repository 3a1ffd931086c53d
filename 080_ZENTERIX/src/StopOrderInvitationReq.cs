/*
 * Request to stop an invitation, carrying the operator's identity as a nested struct at tag 0 and
 * the companion's user id at tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class StopOrderInvitationReq : JceStruct
	{
		/// <summary>
		/// 操作人
		/// </summary>
		public UserId tId { get; set; }

		/// <summary>
		/// 陪玩用户id
		/// </summary>
		private long _lPresenterUid;

		/// <summary>
		/// 陪玩用户id
		/// </summary>
		public long lPresenterUid
		{
			get => _lPresenterUid;
			set => _lPresenterUid = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lPresenterUid, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Both tags mirror WriteTo and are read as optional, so an absent field keeps its
			// current value.
			tId = (UserId)_is.Read(tId, 0, false);
			lPresenterUid = _is.Read(lPresenterUid, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var d = new JceDisplayer(_os, _level);
			d.Display(tId, "tId");
			d.Display(lPresenterUid, "lPresenterUid");
		}
	}
}
