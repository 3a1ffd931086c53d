/*
 * Holds one reported measurement: a name, two Dimension lists, a timestamp, success and return
 * codes, a value with a unit code, a nested StatsSet aggregate and a text description, under tags
 * 0 to 9. ReadFrom treats only the name as required. Lists and nested structs go through the
 * stream's generic Write and Read, and come back through casts.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class Metric : JceStruct
	{
		private string			_sMetricName		= "";
		/// <summary>
		/// vDimension, eUnit, tStatsSet and vExLog have no initializer, so they stay null or 0
		/// until they are set or read.
		/// </summary>
		public List<Dimension>		vDimension { get; set; }
		private long				_iTS				= 0L;
		private int					_iSuccess			= 0;
		private int					_iRetCode			= 0;
		private double				_fValue				= 0;
		/// <summary>
		/// The unit goes on the wire as a plain int under tag 6.
		/// </summary>
		public int					eUnit { get; set; }
		public StatsSet		tStatsSet { get; set; }
		private string			_sExtDesc			= "";
		public List<Dimension>		vExLog { get; set; }
		public string sMetricName
		{
			get { return _sMetricName; }
			set { _sMetricName = value; }
		}
		public long iTS
		{
			get { return _iTS; }
			set { _iTS = value; }
		}
		public int iSuccess
		{
			get { return _iSuccess; }
			set { _iSuccess = value; }
		}
		public int iRetCode
		{
			get { return _iRetCode; }
			set { _iRetCode = value; }
		}
		public double fValue
		{
			get { return _fValue; }
			set { _fValue = value; }
		}
		public string sExtDesc
		{
			get { return _sExtDesc; }
			set { _sExtDesc = value; }
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMetricName, 0, false);
			_os.Write(vDimension, 1);
			_os.Write(iTS, 2);
			_os.Write(iSuccess, 3);
			_os.Write(iRetCode, 4);
			_os.Write(fValue, 5);
			_os.Write(eUnit, 6);
			_os.Write(tStatsSet, 7);
			_os.Write(sExtDesc, 8, false);
			_os.Write(vExLog, 9);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// Tag 0 is the only field read with true, so a stream without the metric name is not
			// decoded with a default the way the other fields are.
			sMetricName = _is.Read(sMetricName, 0, true);
			vDimension = (List<Dimension>) _is.Read(vDimension, 1, false);
			iTS = _is.Read(iTS, 2, false);
			iSuccess = _is.Read(iSuccess, 3, false);
			iRetCode = _is.Read(iRetCode, 4, false);
			fValue = _is.Read(fValue, 5, false);
			eUnit = _is.Read(eUnit, 6, false);
			// The cast works because the current value is passed in to tell the reader which type
			// to build for tags 7 and 9.
			tStatsSet = (StatsSet) _is.Read(tStatsSet, 7, false);
			sExtDesc = _is.Read(sExtDesc, 8, false);
			vExLog = (List<Dimension>) _is.Read(vExLog, 9, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os,_level);
			_ds.Display(sMetricName, "sMetricName");
			_ds.Display(vDimension, "vDimension");
			_ds.Display(iTS, "iTS");
			_ds.Display(iSuccess, "iSuccess");
			_ds.Display(iRetCode, "iRetCode");
			_ds.Display(fValue, "fValue");
			_ds.Display(eUnit, "eUnit");
			_ds.Display(tStatsSet, "tStatsSet");
			_ds.Display(sExtDesc, "sExtDesc");
			_ds.Display(vExLog, "vExLog");
		}
	}
}
