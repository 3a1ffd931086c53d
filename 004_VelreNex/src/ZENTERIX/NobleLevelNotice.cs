/*
 * Wraps a nested NobleBase struct at tag 0 and an attribute type at tag 1 for Jce encoding,
 * decoding and display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
	public sealed class NobleLevelNotice : JceStruct {

		private int _iAttrType;

		/// <summary>
		/// Has no initializer, so it is null until it is set or read from a stream.
		/// </summary>
		public NobleBase tNobleInfo {
			get; set;
		}

		public int iAttrType {
			get { return _iAttrType; }
			set { _iAttrType = value; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(tNobleInfo, 0);
			_os.Write(_iAttrType, 1);
		}

		public override void ReadFrom(JceInputStream _is) {
			tNobleInfo = (NobleBase) _is.Read(tNobleInfo, 0, false);
			iAttrType = _is.Read(iAttrType, 1, false);
		}

		public override void Display(StringBuilder _os, int _level) {
			var jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(tNobleInfo, "tNobleInfo");
			jceDisplayer.Display(iAttrType, "iAttrType");
		}
	}
}
