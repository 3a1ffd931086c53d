/*
 * Carries a room notice that a streamer's stroll state changed, as a three-tag JCE struct. A
 * session id string sits on tag 0 and two nested StrollItem structs sit on tags 1 and 2; all three
 * are written, read and displayed in that order.
 */
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 房间通知：主播闲逛状态改变（上下线）
    /// </summary>
    public sealed class UserFollowStrollIconNotice : JceStruct {
        private string _sSessionId		= "";

        public string sSessionId {
            get {
                return _sSessionId;
            }
            set {
                _sSessionId = value;
            }
        }

        /// <summary>
        /// The two nested items are auto-properties with no initialiser, so they stay null until
        /// they are assigned or read. ReadFrom casts the object the stream returns back to
        /// StrollItem.
        /// </summary>
        public StrollItem tItemHome {
            get;
            set;
        }

        public StrollItem tItemLatest {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sSessionId, 0, true);
            _os.Write(tItemHome, 1);
            _os.Write(tItemLatest, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            sSessionId = _is.Read(sSessionId,0, false);
            tItemHome = (StrollItem)_is.Read(tItemHome, 1, false);
            tItemLatest = (StrollItem)_is.Read(tItemLatest, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sSessionId, "sSessionId");
            _ds.Display(tItemHome, "tItemHome");
            _ds.Display(tItemLatest, "tItemLatest");
        }
    }
}
