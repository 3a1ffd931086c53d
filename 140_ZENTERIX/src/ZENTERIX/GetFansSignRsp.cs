/*
 * Holds a reply of an integer iCode, a string sMsg and a FansSignInfo tSign, coded as tags 0, 1
 * and 2. ReadFrom mirrors WriteTo tag for tag, and Display prints the three fields.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetFansSignRsp : JceStruct {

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
        /// Starts as the empty string, not null, so it can be read before any assignment without a
        /// null check.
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
        /// Unlike iCode and sMsg it has no initializer, so it is null until set or read in.
        /// </summary>
        public FansSignInfo tSign {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iCode, 0);
            _os.Write(sMsg, 1);
            _os.Write(tSign, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            iCode = _is.Read(iCode, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
            tSign = (FansSignInfo)_is.Read(tSign, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMsg, "sMsg");
            _ds.Display(tSign, "tSign");
        }

    }

}
