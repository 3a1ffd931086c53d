/*
 * Jce struct holding a title string, an action string and an int login status under tags 0, 1 and
 * 2. WriteTo emits them in tag order, ReadFrom decodes the same tags back into the properties, and
 * Display prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class PopupButtonInfo : JceStruct {

        /// <summary>
        /// String fields start as empty strings rather than null, so an instance whose strings were
        /// never set carries "".
        /// </summary>
        private string _sTitle = "";
        private string _sActionUrl = "";

        public string sTitle {
            get {
                return _sTitle;
            }
            set {
                _sTitle = value;
            }
        }

        public string sActionUrl {
            get {
                return _sActionUrl;
            }
            set {
                _sActionUrl = value;
            }
        }

        private int _iLoginStatus = (int)0;

        public int iLoginStatus {
            get {
                return _iLoginStatus;
            }
            set {
                _iLoginStatus = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sTitle, 0, false);
            _os.Write(sActionUrl, 1, false);
            _os.Write(iLoginStatus, 2);
        }

        /// <summary>
        /// Each read passes in the current value and false, so a tag missing from the input keeps
        /// that value instead of raising an error.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.sTitle = _is.Read(sTitle, 0, false);
            this.sActionUrl = _is.Read(sActionUrl, 1, false);
            this.iLoginStatus = _is.Read(iLoginStatus, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sActionUrl, "sActionUrl");
            _ds.Display(iLoginStatus, "iLoginStatus");
        }
    }
}
