/*
 * Pairs an int live-time total and a double ratio with a list of chart points, serializes them
 * under Jce tags 0, 1 and 2, and reads them back by the same tags.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class TProfileLiveTimeDetailData : JceStruct
	{
		public TProfileLiveTimeDetailData()
		{
		}

		public int iLiveTimeSum
		{
			get
			{
				return _iLiveTimeSum;
			}
			set
			{
				_iLiveTimeSum = value;
			}
		}

		public double dLiveTimeRatio
		{
			get
			{
				return _dLiveTimeRatio;
			}
			set
			{
				_dLiveTimeRatio = value;
			}
		}

		/// <summary>
		/// Null on a new instance, since the auto-property has no initializer. iLiveTimeSum is
		/// stored separately and is not computed from this list.
		/// </summary>
		public List<TChartPointData> vLiveTimeList
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iLiveTimeSum, 0);
			_os.Write(dLiveTimeRatio, 1);
			_os.Write(vLiveTimeList, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iLiveTimeSum = _is.Read(iLiveTimeSum, 0, false);
			dLiveTimeRatio = _is.Read(dLiveTimeRatio, 1, false);
			vLiveTimeList = _is.Read(vLiveTimeList, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(iLiveTimeSum, "iLiveTimeSum");
			_ds.Display(dLiveTimeRatio, "dLiveTimeRatio");
			_ds.Display(vLiveTimeList, "vLiveTimeList");
		}

		private int _iLiveTimeSum = 0;
		private double _dLiveTimeRatio = 0;
	}
}
