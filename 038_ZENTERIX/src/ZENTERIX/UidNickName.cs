/*
 * Pairs a numeric uid with a nickname in a two-field JCE struct, uid on tag 0 and nickname on tag
 * 1. WriteTo, ReadFrom and Display all cover the two fields in that order.
 */
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// Uid与昵称
    /// </summary>
    public sealed class UidNickName : JceStruct {
        private long _lUid				= 0L;
        private string _sNickName		= "";

        public long lUid {
            get {
                return _lUid;
            }
            set {
                _lUid = value;
            }
        }

        public string sNickName {
            get {
                return _sNickName;
            }
            set {
                _sNickName = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, true);
        }

        /// <summary>
        /// Both tags are optional on read. A payload holding only tag 0 leaves sNickName at its
        /// current value, which is an empty string on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lUid = _is.Read(lUid,0, false);
            sNickName = _is.Read(sNickName,1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
        }
    }
}
