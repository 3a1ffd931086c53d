/*
 * Wraps a single integer, iCount, which WriteTo writes and ReadFrom reads under tag 0, and which
 * Display prints.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetGuardianCountRsp : JceStruct {

        /// <summary>
        /// Starts at 0, so a fresh object that decodes no tag 0 still reports 0.
        /// </summary>
        private int _iCount = (int)0;
        public int iCount {
            get {
                return _iCount;
            }
            set {
                _iCount = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iCount, 0);
        }

        public override void ReadFrom(JceInputStream _is) {
            iCount = _is.Read(iCount, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCount, "iCount");
        }

    }

}
