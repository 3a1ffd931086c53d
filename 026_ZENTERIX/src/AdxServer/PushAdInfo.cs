  /*
   * Defines PushAdInfo, one JCE struct holding a slot code and count, several delay values, an env
   * string map, unit id lists, a query type and a query limit. WriteTo emits fourteen tags, 1 to 8
   * and 10 to 15, ReadFrom reads the same fourteen in the same order, and Display prints every
   * field by name. No field uses tag 0 and tag 9 is left unused, so a new field must take a tag
   * that is free in both methods.
   */
  using System;
using System.Collections.Generic;
using System.Text;

namespace AdxServer
{
	#region 原JCE命名空间 AdxServer

	/// <summary>
	/// Property declaration order differs from tag order; for example, env sits between delaySec
	/// and pid. Only the tag numbers in WriteTo and ReadFrom affect the encoding.
	/// </summary>
	public sealed class PushAdInfo : Wup.Jce.JceStruct
	{
		private Int32 _slotCnt = 0;
		private Int32 _delaySec = 0;
		private Int64 _pid = 0;
		private Int64 _ptime = 0;
		private Int64 _unitId = 0;
		/// <summary>
		/// delayMilSec is Int64 while delayMilSecQuery and delayMilSecQueryLimit are Int32, so a
		/// delayMilSec above Int32.MaxValue (2147483647) does not fit in either of them.
		/// </summary>
		private Int64 _delayMilSec = 0;
		private Int32 _delayMilSecQuery = 0;
		private Int32 _queryType = 0;
		private string _slotCode = "";
		private string _platform = "";
		/// <summary>
		/// Defaults to -1, the only nonzero default in this struct. After ReadFrom on input without
		/// tag 14, it stays -1 rather than 0.
		/// </summary>
		private Int32 _delayMilSecQueryLimit = -1;
		public string slotCode
		{
			get { return this._slotCode; }
			set { this._slotCode = value; }
		}
		public Int32 slotCnt
		{
			get { return this._slotCnt; }
			set { this._slotCnt = value; }
		}
		public Int32 delaySec
		{
			get { return this._delaySec; }
			set { this._delaySec = value; }
		}
		public Dictionary<string, string> env { get; set; } = null;

		public Int64 pid
		{
			get { return this._pid; }
			set { this._pid = value; }
		}
		public Int64 ptime
		{
			get { return this._ptime; }
			set { this._ptime = value; }
		}
		public string platform
		{
			get { return this._platform; }
			set { this._platform = value; }
		}
		public Int64 unitId
		{
			get { return this._unitId; }
			set { this._unitId = value; }
		}
		public Int64 delayMilSec
		{
			get { return this._delayMilSec; }
			set { this._delayMilSec = value; }
		}
		public Int32 delayMilSecQuery
		{
			get { return this._delayMilSecQuery; }
			set { this._delayMilSecQuery = value; }
		}
		/// <summary>
		/// unitIds, defaultUnitIds and env all start null, so a list or map must be assigned before
		/// anything is added to it.
		/// </summary>
		public List<Int64> unitIds { get; set; } = null;

		public Int32 queryType
		{
			get { return this._queryType; }
			set { this._queryType = value; }
		}
		public Int32 delayMilSecQueryLimit
		{
			get { return this._delayMilSecQueryLimit; }
			set { this._delayMilSecQueryLimit = value; }
		}
		public List<Int64> defaultUnitIds { get; set; } = null;


		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{

			_os.Write(this.slotCode, 1, true);
			_os.Write(this.slotCnt, 2);
			_os.Write(this.delaySec, 3);
			_os.Write(this.env, 4);
			_os.Write(this.pid, 5);
			_os.Write(this.ptime, 6);
			_os.Write(this.platform, 7, true);
			_os.Write(this.unitId, 8);
			// Tag 9 is skipped between unitId at 8 and delayMilSec at 10, and ReadFrom skips it
			// the same way.
			_os.Write(this.delayMilSec, 10);
			_os.Write(this.delayMilSecQuery, 11);
			_os.Write(this.unitIds, 12);
			_os.Write(this.queryType, 13);
			_os.Write(this.delayMilSecQueryLimit, 14);
			_os.Write(this.defaultUnitIds, 15);

		}

		/// <summary>
		/// Each read passes false and the current value, so tags missing from the input keep their
		/// defaults, including -1 at tag 14.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{

			this.slotCode = _is.ReadString(this.slotCode, 1, false);
			this.slotCnt = _is.Read(this.slotCnt, 2, false);
			this.delaySec = _is.Read(this.delaySec, 3, false);
			this.env = _is.Read(this.env, 4, false);
			this.pid = _is.Read(this.pid, 5, false);
			this.ptime = _is.Read(this.ptime, 6, false);
			this.platform = _is.ReadString(this.platform, 7, false);
			this.unitId = _is.Read(this.unitId, 8, false);
			this.delayMilSec = _is.Read(this.delayMilSec, 10, false);
			this.delayMilSecQuery = _is.Read(this.delayMilSecQuery, 11, false);
			this.unitIds = _is.Read(this.unitIds, 12, false);
			this.queryType = _is.Read(this.queryType, 13, false);
			this.delayMilSecQueryLimit = _is.Read(this.delayMilSecQueryLimit, 14, false);
			this.defaultUnitIds = _is.Read(this.defaultUnitIds, 15, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.slotCode, "slotCode");
			_ds.Display(this.slotCnt, "slotCnt");
			_ds.Display(this.delaySec, "delaySec");
			_ds.Display(this.env, "env");
			_ds.Display(this.pid, "pid");
			_ds.Display(this.ptime, "ptime");
			_ds.Display(this.platform, "platform");
			_ds.Display(this.unitId, "unitId");
			_ds.Display(this.delayMilSec, "delayMilSec");
			_ds.Display(this.delayMilSecQuery, "delayMilSecQuery");
			_ds.Display(this.unitIds, "unitIds");
			_ds.Display(this.queryType, "queryType");
			_ds.Display(this.delayMilSecQueryLimit, "delayMilSecQueryLimit");
			_ds.Display(this.defaultUnitIds, "defaultUnitIds");

		}
	}

    #endregion

}
