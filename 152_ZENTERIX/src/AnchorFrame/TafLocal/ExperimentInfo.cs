/*
 * Wraps a string-to-string map of experiment values as a single field, sent and received under tag
 * 0 and printed by Display under the label vExpInfo.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
	public sealed class ExperimentInfo : JceStruct
	{
		public Dictionary<string, string> vExpInfo { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{

			_os.Write(this.vExpInfo, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{

			this.vExpInfo = (Dictionary<string, string>)_is.Read(this.vExpInfo, 0, false);
		}


		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(this.vExpInfo, "vExpInfo");
		}
	}
}
