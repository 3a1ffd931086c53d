/*
 * Wraps a count and a list of TProfileTimePCUData rows for Jce transfer under tags 0 and 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class TProfileTimePCUDataList : JceStruct
	{
		public TProfileTimePCUDataList()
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

		/// <summary>
		/// Null on a new instance. iCount is set on its own, and nothing here keeps it equal to the
		/// list's Count.
		/// </summary>
		public List<TProfileTimePCUData> vDataList
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iCount, 0);
			_os.Write(vDataList, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iCount = _is.Read(iCount, 0, false);
			vDataList = _is.Read(vDataList, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(iCount, "iCount");
			_ds.Display(vDataList, "vDataList");
		}

		private int _iCount = 0;
	}
}
