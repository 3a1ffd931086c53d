using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Fields sit at tags 0 to 4. Renumbering a field breaks exchange with peers that still use the
    /// old tags.
    /// </summary>
    public sealed class ForwardedMomentAbstract : JceStruct {
        private long _lMomId;
        public long lMomId {
            get {
                return this._lMomId;
            }
            set {
                this._lMomId = value;
            }
        }

        private long _lAuthorUid;
        public long lAuthorUid {
            get {
                return this._lAuthorUid;
            }
            set {
                this._lAuthorUid = value;
            }
        }

        /// <summary>
        /// The strings start as "", so a field missing from the stream reads back as that initial
        /// value, not null.
        /// </summary>
        private string _sAuthorNick = "";
        public string sAuthorNick {
            get {
                return this._sAuthorNick;
            }
            set {
                this._sAuthorNick = value;
            }
        }

        private string _sTitle = "";
        public string sTitle {
            get {
                return this._sTitle;
            }
            set {
                this._sTitle = value;
            }
        }

        /// <summary>
        /// Kept as an int. Its type must match what peers write under tag 4.
        /// </summary>
        private int _iHasPicture;
        public int iHasPicture {
            get {
                return this._iHasPicture;
            }
            set {
                this._iHasPicture = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lMomId, 0);
            _os.Write(this.lAuthorUid, 1);
            _os.Write(this.sAuthorNick, 2, true);
            _os.Write(this.sTitle, 3, true);
            _os.Write(this.iHasPicture, 4);
        }

        /// <summary>
        /// Fields are read in ascending tag order, the same order WriteTo uses. Passing false means
        /// a missing tag returns the current value instead of failing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.lMomId = _is.Read(this.lMomId, 0, false);
            this.lAuthorUid = _is.Read(this.lAuthorUid, 1, false);
            this.sAuthorNick = _is.Read(this.sAuthorNick, 2, false);
            this.sTitle = _is.Read(this.sTitle, 3, false);
            this.iHasPicture = _is.Read(this.iHasPicture, 4, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lMomId, "lMomId");
            _ds.Display(this.lAuthorUid, "lAuthorUid");
            _ds.Display(this.sAuthorNick, "sAuthorNick");
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.iHasPicture, "iHasPicture");
        }
    }
}
