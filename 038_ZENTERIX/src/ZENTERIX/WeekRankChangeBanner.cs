/*
 * Carries a fly-screen broadcast about a change in the overall ranking on room entry, as a JCE
 * struct of seven fields on tags 0 to 6. Here lPid comes first on tag 0 and lUid follows on tag 1,
 * the reverse of WeekRankEnterBanner. The two banners therefore do not share a tag layout, even
 * where their field names match. WriteTo, ReadFrom and Display all walk the fields in the same tag
 * order.
 */
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 进房总榜变动飞屏广播
    /// </summary>
    public sealed class WeekRankChangeBanner : JceStruct {
        private long _lPid							= 0L;
        private long _lUid							= 0L;
        /// <summary>
        /// iRank and iEnterTopN are separate 32-bit ints on tags 2 and 6, and the struct does not
        /// tie one to the other.
        /// </summary>
        private int _iRank							= 0;
        private string _sNickName					= "";
        private string _sLogoURL					= "";
        private int _iNobleLevel					= 0;
        private int _iEnterTopN						= 0;

        public long lPid {
            get {
                return _lPid;
            }
            set {
                _lPid = value;
            }
        }

        public long lUid {
            get {
                return _lUid;
            }
            set {
                _lUid = value;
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

        public string sNickName {
            get {
                return _sNickName;
            }
            set {
                _sNickName = value;
            }
        }

        public string sLogoURL {
            get {
                return _sLogoURL;
            }
            set {
                _sLogoURL = value;
            }
        }

        public int iNobleLevel {
            get {
                return _iNobleLevel;
            }
            set {
                _iNobleLevel = value;
            }
        }

        public int iEnterTopN {
            get {
                return _iEnterTopN;
            }
            set {
                _iEnterTopN = value;
            }
        }

        /// <summary>
        /// Writes the seven tags in ascending order, with lPid on 0 and lUid on 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lPid, 0);
            _os.Write(lUid, 1);
            _os.Write(iRank, 2);
            _os.Write(sNickName, 3, true);
            _os.Write(sLogoURL, 4, true);
            _os.Write(iNobleLevel, 5);
            _os.Write(iEnterTopN, 6);
        }

        /// <summary>
        /// Each field is optional on read. A payload carrying only tags 0 to 2 leaves sNickName,
        /// sLogoURL, iNobleLevel and iEnterTopN at their prior values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lPid = _is.Read(lPid,0, false);
            lUid = _is.Read(lUid,1, false);
            iRank = _is.Read(iRank,2, false);
            sNickName = _is.Read(sNickName,3, false);
            sLogoURL = _is.Read(sLogoURL,4, false);
            iNobleLevel = _is.Read(iNobleLevel,5, false);
            iEnterTopN = _is.Read(iEnterTopN,6, false);
        }

        /// <summary>
        /// Prints the seven fields by name at the given indent level, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lUid, "lUid");
            _ds.Display(iRank, "iRank");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sLogoURL, "sLogoURL");
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(iEnterTopN, "iEnterTopN");
        }
    }
}
