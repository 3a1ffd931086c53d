/*
 * Wraps a single NobleBase struct under Jce tag 0. The property has no initializer, so it starts
 * null until it is assigned or read.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
	public sealed class NobleNotice : JceStruct {

		public NobleBase tNobleInfo {
			get; set;
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(tNobleInfo, 0);
		}

		public override void ReadFrom(JceInputStream _is) {
			tNobleInfo = (NobleBase) _is.Read(tNobleInfo, 0, false);
		}

		public override void Display(StringBuilder _os, int _level) {
			var jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(tNobleInfo, "tNobleInfo");
		}
	}
}
