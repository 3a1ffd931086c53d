/*
 * Pairs a noble level with an attribute type and serializes them as Jce tags 0 and 1, reading them
 * back under the same tags and printing them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
	public sealed class NobleLevelInfo : JceStruct {
		private int _iNobleLevel;
		private int _iAttrType;

		public int iNobleLevel {
			get { return _iNobleLevel; }
			set { _iNobleLevel = value; }
		}

		public int iAttrType {
			get { return _iAttrType; }
			set { _iAttrType = value; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(_iNobleLevel, 0);
			_os.Write(_iAttrType, 1);
		}

		/// <summary>
		/// A missing tag leaves the corresponding field unchanged rather than failing.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			iNobleLevel = _is.Read(iNobleLevel, 0, false);
			iAttrType = _is.Read(iAttrType, 1, false);
		}

		public override void Display(StringBuilder _os, int _level) {
			var jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(iNobleLevel, "iNobleLevel");
			jceDisplayer.Display(iAttrType, "iAttrType");
		}
	}
}
