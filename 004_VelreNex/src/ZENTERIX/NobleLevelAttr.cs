/*
 * Carries five numeric fields of one noble-level attribute and maps them to Jce tags 0 to 4.
 * ReadFrom and Display walk the same tags in the same order as WriteTo.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
	public sealed class NobleLevelAttr : JceStruct {
		private int _iAttrType;
		/// <summary>
		/// lValidDate is the one long among ints. The Write and Read overloads are chosen by the
		/// field's type, so tag 1 is encoded and decoded as a long.
		/// </summary>
		private long _lValidDate;
		private int _iAttrStatus;
		private int _iProgress;
		private int _iTask;

		public int iAttrType {
			get { return _iAttrType; }
			set { _iAttrType = value; }
		}

		public long lValidDate {
			get { return _lValidDate; }
			set { _lValidDate = value; }
		}

		public int iAttrStatus {
			get { return _iAttrStatus; }
			set { _iAttrStatus = value; }
		}

		public int iProgress {
			get { return _iProgress; }
			set { _iProgress = value; }
		}

		public int iTask {
			get { return _iTask; }
			set { _iTask = value; }
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(_iAttrType, 0);
			_os.Write(_lValidDate, 1);
			_os.Write(_iAttrStatus, 2);
			_os.Write(_iProgress, 3);
			_os.Write(_iTask, 4);
		}

		/// <summary>
		/// Fields absent from the input keep their current values, since each is read as not
		/// required with itself as the default.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			iAttrType = _is.Read(iAttrType, 0, false);
			lValidDate = _is.Read(lValidDate, 1, false);
			iAttrStatus = _is.Read(iAttrStatus, 2, false);
			iProgress = _is.Read(iProgress, 3, false);
			iTask = _is.Read(iTask, 4, false);
		}

		public override void Display(StringBuilder _os, int _level) {
			var jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(iAttrType, "iAttrType");
			jceDisplayer.Display(lValidDate, "lValidDate");
			jceDisplayer.Display(iAttrStatus, "iAttrStatus");
			jceDisplayer.Display(iProgress, "iProgress");
			jceDisplayer.Display(iTask, "iTask");
		}
	}
}
