/*
 * Carries a nested UserId struct at Jce tag 0 and a long at tag 1, written, read and displayed in
 * that tag order.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class LiveAnnouncementFetchReq : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lUId, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
			lUId = _is.Read(lUId, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lUId, "lUId");
		}
		#endregion

		#region Properties
		/// <summary>
		/// No initializer, so tId is null until it is set or read.
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}
		private long _lUId = 0;
		public long lUId
		{
			get { return _lUId; }
			set { _lUId = value; }
		}
		#endregion
	}
}
