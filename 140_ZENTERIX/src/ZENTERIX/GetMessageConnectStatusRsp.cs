/*
 * Holds a three-field reply, the integer iCode, the string sMsg and the integer iStatus, coded as
 * tags 0, 1 and 2. WriteTo and ReadFrom walk the same tags in the same order, and Display prints
 * each field.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetMessageConnectStatusRsp : JceStruct {

        private int _iCode = (int)0;
        public int iCode {
            get {
                return _iCode;
            }
            set {
                _iCode = value;
            }
        }

        /// <summary>
        /// Defaults to the empty string rather than null.
        /// </summary>
        private string _sMsg = "";
        public string sMsg {
            get {
                return _sMsg;
            }
            set {
                _sMsg = value;
            }
        }

        /// <summary>
        /// Both integers start at 0, so a fresh reply with no tags decoded reports 0 for each.
        /// </summary>
        private int _iStatus = (int)0;
        public int iStatus {
            get {
                return _iStatus;
            }
            set {
                _iStatus = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iCode, 0);
            _os.Write(sMsg, 1);
            _os.Write(iStatus, 2);
        }

        /// <summary>
        /// Optional reads keep a field's current value when its tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            iCode = _is.Read(iCode, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
            iStatus = _is.Read(iStatus, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMsg, "sMsg");
            _ds.Display(iStatus, "iStatus");
        }

    }

}
