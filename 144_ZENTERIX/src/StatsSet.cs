/*
 * Aggregate of a series of samples: sum, maximum, minimum and sample count, tagged 0 to 3 and
 * nested inside Metric under tag 7. All four start at zero and are read as optional, so a tag
 * missing from the stream keeps its zero.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class StatsSet : JceStruct
	{
		private double			_fSum				= 0;
		private double			_fMaxValue			= 0;
		private double			_fMinValue			= 0;
		private long				_lSampleCnt			= 0L;
		public double fSum
		{
			get { return _fSum; }
			set { _fSum = value; }
		}
		public double fMaxValue
		{
			get { return _fMaxValue; }
			set { _fMaxValue = value; }
		}
		public double fMinValue
		{
			get { return _fMinValue; }
			set { _fMinValue = value; }
		}
		public long lSampleCnt
		{
			get { return _lSampleCnt; }
			set { _lSampleCnt = value; }
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(fSum, 0);
			_os.Write(fMaxValue, 1);
			_os.Write(fMinValue, 2);
			_os.Write(lSampleCnt, 3);
		}
		/// <summary>
		/// Reads use the same tag numbers as WriteTo. If a tag changes on only one side, the value
		/// is read into a different field or lost.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			fSum = _is.Read(fSum, 0, false);
			fMaxValue = _is.Read(fMaxValue, 1, false);
			fMinValue = _is.Read(fMinValue, 2, false);
			lSampleCnt = _is.Read(lSampleCnt, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os,_level);
			_ds.Display(fSum, "fSum");
			_ds.Display(fMaxValue, "fMaxValue");
			_ds.Display(fMinValue, "fMinValue");
			_ds.Display(lSampleCnt, "lSampleCnt");
		}
	}
}
