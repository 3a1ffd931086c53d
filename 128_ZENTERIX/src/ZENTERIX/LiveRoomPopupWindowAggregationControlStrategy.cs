/*
 * Holds four int settings at Jce tags 0 to 3 and moves them through WriteTo, ReadFrom and Display
 * in that tag order. All four default to 0. None of the methods checks their range, so zero or
 * negative values pass through unchanged.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class LiveRoomPopupWindowAggregationControlStrategy : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// Two fields carry Seconds in their names and two carry MaxCount, but all four are
			// stored and written as plain ints with no unit conversion.
			_os.Write(iEnterRoomDelaySeconds, 0);
			_os.Write(iShowGapSeconds, 1);
			_os.Write(iEnterRoomMaxCount, 2);
			_os.Write(iOtherwiseMaxCount, 3);
		}
		/// <summary>
		/// These tag numbers must stay equal to those in WriteTo, because each value is located by
		/// its tag.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iEnterRoomDelaySeconds = _is.Read(iEnterRoomDelaySeconds, 0, false);
			iShowGapSeconds = _is.Read(iShowGapSeconds, 1, false);
			iEnterRoomMaxCount = _is.Read(iEnterRoomMaxCount, 2, false);
			iOtherwiseMaxCount = _is.Read(iOtherwiseMaxCount, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iEnterRoomDelaySeconds, "iEnterRoomDelaySeconds");
			_ds.Display(iShowGapSeconds, "iShowGapSeconds");
			_ds.Display(iEnterRoomMaxCount, "iEnterRoomMaxCount");
			_ds.Display(iOtherwiseMaxCount, "iOtherwiseMaxCount");
		}
		#endregion

		#region Properties
		private int _iEnterRoomDelaySeconds = 0;
		public int iEnterRoomDelaySeconds
		{
			get { return _iEnterRoomDelaySeconds; }
			set { _iEnterRoomDelaySeconds = value; }
		}

		private int _iShowGapSeconds = 0;
		public int iShowGapSeconds
		{
			get { return _iShowGapSeconds; }
			set { _iShowGapSeconds = value; }
		}

		private int _iEnterRoomMaxCount = 0;
		public int iEnterRoomMaxCount
		{
			get { return _iEnterRoomMaxCount; }
			set { _iEnterRoomMaxCount = value; }
		}

		private int _iOtherwiseMaxCount = 0;
		public int iOtherwiseMaxCount
		{
			get { return _iOtherwiseMaxCount; }
			set { _iOtherwiseMaxCount = value; }
		}
		#endregion
	}
}
