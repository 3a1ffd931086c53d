/*
 * Jce record of seven fields: a long id under tag 0, five strings under tags 1 to 4 and 6, and an
 * int status under tag 5. WriteTo and ReadFrom list the fields in the same tag order, and Display
 * prints them by name. Other messages nest this struct; for example, RevenueHourRankNotice in this
 * document reads it as its tag 10 field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//等级称号信息

    public sealed class RevenueActivityLevelItem : JceStruct {

        /// <summary>
        /// Long id that starts at 0 and is written under tag 0 with the two-argument overload.
        /// </summary>
        private long _lPid = (long)0;

        public long lPid {
            get {
                return _lPid;
            }
            set {
                _lPid = value;
            }
        }


        /// <summary>
        /// String members start as "", so an instance decoded from input that lacks these tags
        /// still holds empty strings rather than null.
        /// </summary>
        private string _sLevelIcon = "";

        public string sLevelIcon {
            get {
                return _sLevelIcon;
            }
            set {
                _sLevelIcon = value;
            }
        }


        private string _sExtern = "";

        public string sExtern {
            get {
                return _sExtern;
            }
            set {
                _sExtern = value;
            }
        }


        private string _sRNUrl = "";

        public string sRNUrl {
            get {
                return _sRNUrl;
            }
            set {
                _sRNUrl = value;
            }
        }


        private string _sLevelName = "";

        public string sLevelName {
            get {
                return _sLevelName;
            }
            set {
                _sLevelName = value;
            }
        }


        /// <summary>
        /// Status is tag 5, placed between string tags 4 and 6. A new field must not reuse any tag
        /// from 0 to 6, or peers using the current layout would decode it into the wrong member.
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


        private string _sTitle = "";

        public string sTitle {
            get {
                return _sTitle;
            }
            set {
                _sTitle = value;
            }
        }


        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lPid, 0);
            _os.Write(sLevelIcon, 1, false);
            _os.Write(sExtern, 2, false);
            _os.Write(sRNUrl, 3, false);
            _os.Write(sLevelName, 4, false);
            _os.Write(iStatus, 5);
            _os.Write(sTitle, 6, false);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.lPid = _is.Read(lPid, 0, false);
            this.sLevelIcon = _is.Read(sLevelIcon, 1, false);
            this.sExtern = _is.Read(sExtern, 2, false);
            this.sRNUrl = _is.Read(sRNUrl, 3, false);
            this.sLevelName = _is.Read(sLevelName, 4, false);
            this.iStatus = _is.Read(iStatus, 5, false);
            this.sTitle = _is.Read(sTitle, 6, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(sLevelIcon, "sLevelIcon");
            _ds.Display(sExtern, "sExtern");
            _ds.Display(sRNUrl, "sRNUrl");
            _ds.Display(sLevelName, "sLevelName");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(sTitle, "sTitle");
        }


    }
}
