/*
 * Holds a pet's id, name, action and frame number and converts them to and from Jce tags 0 to 3.
 * Display prints the same fields by name in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
	public sealed class NoblePetAttr : JceStruct {
		private int _iPetId;
		/// <summary>
		/// Both strings default to empty, so a new instance carries no null strings.
		/// </summary>
		private string _sPetName = "";
		private string _sPetAction = "";
		private int _iFrame;

		public int iPetId {
			get { return _iPetId; }
			set { _iPetId = value; }
		}

		public string sPetName {
			get { return _sPetName; }
			set { _sPetName = value; }
		}

		public string sPetAction {
			get { return _sPetAction; }
			set { _sPetAction = value; }
		}

		public int iFrame {
			get { return _iFrame; }
			set { _iFrame = value; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(_iPetId, 0);
			_os.Write(_sPetName, 1, true);
			_os.Write(_sPetAction, 2, true);
			_os.Write(_iFrame, 3);
		}

		/// <summary>
		/// Each field is read as not required with its current value as the fallback, so absent
		/// tags keep what the instance already holds.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			iPetId = _is.Read(iPetId, 0, false);
			sPetName = _is.Read(sPetName, 1, false);
			sPetAction = _is.Read(sPetAction, 2, false);
			iFrame = _is.Read(iFrame, 3, false);
		}

		public override void Display(StringBuilder _os, int _level) {
			var jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(iPetId, "iPetId");
			jceDisplayer.Display(sPetName, "sPetName");
			jceDisplayer.Display(sPetAction, "sPetAction");
			jceDisplayer.Display(iFrame, "iFrame");
		}
	}
}
