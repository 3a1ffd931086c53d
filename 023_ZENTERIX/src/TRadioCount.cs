/*
 * Pairs an int count with a double, serializes them under Jce tags 0 and 1, reads them back by the
 * same tags, and prints both through JceDisplayer.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class TRadioCount : JceStruct
	{
		public TRadioCount()
		{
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

		public double dRadio
		{
			get
			{
				return _dRadio;
			}
			set
			{
				_dRadio = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iCount, 0);
			_os.Write(dRadio, 1);
		}

		/// <summary>
		/// A tag missing from the stream leaves its field as it was, which on a new instance is 0.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iCount = _is.Read(iCount, 0, false);
			dRadio = _is.Read(dRadio, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(iCount, "iCount");
			_ds.Display(dRadio, "dRadio");
		}

		private int _iCount = 0;
		private double _dRadio = 0;
	}
}
