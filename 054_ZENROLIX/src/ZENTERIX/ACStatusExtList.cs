/*
 * Wraps a map from int keys to ACStatusExt records under tag 0. WriteTo, ReadFrom and Display each
 * handle only that one map.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using System.Collections;

namespace ZENTERIX
{
	public sealed class ACStatusExtList : JceStruct
	{
		public Dictionary<int, ACStatusExt> mapStatus2Info { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// The cast to the non-generic IDictionary decides which Write overload receives the
			// map.
			_os.Write((IDictionary)this.mapStatus2Info, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.mapStatus2Info = (Dictionary<int, ACStatusExt>)_is.Read<Dictionary<int, ACStatusExt>>(this.mapStatus2Info, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<int, ACStatusExt>(this.mapStatus2Info, "mapStatus2Info");
		}
	}
}
