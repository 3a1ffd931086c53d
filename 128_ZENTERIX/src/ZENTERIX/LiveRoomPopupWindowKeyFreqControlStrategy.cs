/*
 * Wraps one int at Jce tag 0 that starts at 0. WriteTo writes it, ReadFrom reads it back with the
 * required flag off, and Display appends it by name.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class LiveRoomPopupWindowKeyFreqControlStrategy : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iDayShowMaxCount, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iDayShowMaxCount = _is.Read(iDayShowMaxCount, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iDayShowMaxCount, "iDayShowMaxCount");
		}
		#endregion

		#region Properties
		/// <summary>
		/// LiveRoomPopupWindowSummary also has an iDayShowMaxCount, but at tag 6. The tag, not the
		/// name, decides where each value goes.
		/// </summary>
		private int _iDayShowMaxCount = 0;
		public int iDayShowMaxCount
		{
			get { return _iDayShowMaxCount; }
			set { _iDayShowMaxCount = value; }
		}
		#endregion
	}
}
