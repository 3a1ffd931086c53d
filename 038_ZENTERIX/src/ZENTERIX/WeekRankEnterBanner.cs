/*
 * Carries the fly-screen for a ranked user entering a room, as a four-field JCE struct: uid on tag
 * 0, nickname on tag 1, rank on tag 2 and lPid on tag 3. All three methods write, read and display
 * the fields in that order.
 */
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 进房总榜飞屏
    /// </summary>
    public sealed class WeekRankEnterBanner : JceStruct {
        private long _lUid				= 0L;
        private string _sNickName		= "";
        private int _iRank				= 0;
        private long _lPid				= 0L;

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

        public int iRank {
            get {
                return _iRank;
            }
            set {
                _iRank = value;
            }
        }

        public long lPid {
            get {
                return _lPid;
            }
            set {
                _lPid = value;
            }
        }

        /// <summary>
        /// This layout puts lUid before lPid, the reverse of WeekRankChangeBanner, so a payload of
        /// one type does not decode as the other.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(iRank, 2);
            _os.Write(lPid, 3);
        }

        /// <summary>
        /// Each read is optional, with the current value as its default. An empty payload therefore
        /// leaves every field at zero or empty on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lUid = _is.Read(lUid,0, false);
            sNickName = _is.Read(sNickName,1, false);
            iRank = _is.Read(iRank,2, false);
            lPid = _is.Read(lPid,3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(iRank, "iRank");
            _ds.Display(lPid, "lPid");
        }
    }
}
