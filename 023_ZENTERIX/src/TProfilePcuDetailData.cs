/*
 * Carries two int figures and two chart-point lists, written and read under Jce tags 0 to 3 in the
 * same order Display prints them.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class TProfilePcuDetailData : JceStruct
	{
		public TProfilePcuDetailData()
		{
		}

		public int iAvgPcu
		{
			get
			{
				return _iAvgPcu;
			}
			set
			{
				_iAvgPcu = value;
			}
		}

		public int iMaxPeakPcu
		{
			get
			{
				return _iMaxPeakPcu;
			}
			set
			{
				_iMaxPeakPcu = value;
			}
		}

		/// <summary>
		/// Both lists start null. They are independent of each other and of iAvgPcu and
		/// iMaxPeakPcu, and nothing recomputes the ints from the points.
		/// </summary>
		public List<TChartPointData> vAvgPcuList
		{
			get;
			set;
		}

		public List<TChartPointData> vPeakPcuList
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iAvgPcu, 0);
			_os.Write(iMaxPeakPcu, 1);
			_os.Write(vAvgPcuList, 2);
			_os.Write(vPeakPcuList, 3);
		}

		/// <summary>
		/// A tag missing from the stream leaves its field unchanged, because each Read receives the
		/// prior value with the not-required flag.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iAvgPcu = _is.Read(iAvgPcu, 0, false);
			iMaxPeakPcu = _is.Read(iMaxPeakPcu, 1, false);
			vAvgPcuList = _is.Read(vAvgPcuList, 2, false);
			vPeakPcuList = _is.Read(vPeakPcuList, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(iAvgPcu, "iAvgPcu");
			_ds.Display(iMaxPeakPcu, "iMaxPeakPcu");
			_ds.Display(vAvgPcuList, "vAvgPcuList");
			_ds.Display(vPeakPcuList, "vPeakPcuList");
		}

		private int _iAvgPcu = 0;
		private int _iMaxPeakPcu = 0;
	}
}
