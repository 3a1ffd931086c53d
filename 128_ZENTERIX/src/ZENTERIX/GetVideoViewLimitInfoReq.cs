/*
 * Carries three tagged Jce fields, a UserId struct at tag 0, a long at tag 1 and an int at tag 2.
 * WriteTo emits them in tag order, ReadFrom fills them back by the same tags, and Display appends
 * each one by name to the StringBuilder.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class GetVideoViewLimitInfoReq : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lVid, 1);
			_os.Write(iFreeFlag, 2);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
			lVid = _is.Read(lVid, 1, false);
			iFreeFlag = _is.Read(iFreeFlag, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lVid, "lVid");
			_ds.Display(iFreeFlag, "iFreeFlag");
		}
		#endregion

		#region Properties
		/// <summary>
		/// Auto-property with no initializer, so tId stays null until it is assigned or filled by
		/// ReadFrom.
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}
		private long _lVid = 0;
		public long lVid
		{
			get { return _lVid; }
			set { _lVid = value; }
		}

		private int _iFreeFlag = 0;
		public int iFreeFlag
		{
			get { return _iFreeFlag; }
			set { _iFreeFlag = value; }
		}
		#endregion
	}
}
