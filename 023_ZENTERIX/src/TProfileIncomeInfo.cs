/*
 * Holds three double income figures and a list of chart points, and moves them through Jce tags 0
 * to 3. ReadFrom reads back by the same tags, and Display prints in the same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class TProfileIncomeInfo : JceStruct
	{
		public TProfileIncomeInfo()
		{
		}

		public double dIncomeSum
		{
			get
			{
				return _dIncomeSum;
			}
			set
			{
				_dIncomeSum = value;
			}
		}

		public double dIncomeAvg
		{
			get
			{
				return _dIncomeAvg;
			}
			set
			{
				_dIncomeAvg = value;
			}
		}

		public double dIncomeMax
		{
			get
			{
				return _dIncomeMax;
			}
			set
			{
				_dIncomeMax = value;
			}
		}

		/// <summary>
		/// This auto-property has no initializer, so unlike the doubles it is null on a new
		/// instance until a setter or ReadFrom fills it.
		/// </summary>
		public List<TChartPointData> vProfileIncomeList
		{
			get;
			set;
		}

		/// <summary>
		/// Sum, average and max are written exactly as set. Nothing here derives dIncomeAvg or
		/// dIncomeMax from the points in the list at tag 3.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(dIncomeSum, 0);
			_os.Write(dIncomeAvg, 1);
			_os.Write(dIncomeMax, 2);
			_os.Write(vProfileIncomeList, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			dIncomeSum = _is.Read(dIncomeSum, 0, false);
			dIncomeAvg = _is.Read(dIncomeAvg, 1, false);
			dIncomeMax = _is.Read(dIncomeMax, 2, false);
			vProfileIncomeList = _is.Read(vProfileIncomeList, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(dIncomeSum, "dIncomeSum");
			_ds.Display(dIncomeAvg, "dIncomeAvg");
			_ds.Display(dIncomeMax, "dIncomeMax");
			_ds.Display(vProfileIncomeList, "vProfileIncomeList");
		}

		private double _dIncomeSum = 0;
		private double _dIncomeAvg = 0;
		private double _dIncomeMax = 0;
	}
}
