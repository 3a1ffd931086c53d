/*
 * Batch of Metric entries tied to one user id. Unlike the other structs here, ReadFrom marks both
 * tag 0 and tag 1 as required, so a stream missing either one is not accepted.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class MetricSet : JceStruct
	{
		public UserId		tId { get; set; }
		public List<Metric>			vMetric { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(vMetric, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId) _is.Read(tId, 0, true);
			vMetric = (List<Metric>) _is.Read(vMetric, 1, true);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os,_level);
			_ds.Display(tId, "tId");
			_ds.Display(vMetric, "vMetric");
		}
	}
}
