using System;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Mixed feed card on contiguous tags 0 to 9.
    /// </summary>
    public sealed class MixCard : JceStruct
    {
        private int _iId = 0;
        private string _sCoverUrl = "";
        private string _sTitle = "";
        private string _sSubTitle = "";
        private string _sAction = "";
        private int _iType = 0;
        private string _sIcon = "";
        /// <summary>
        /// An int on the wire, not a bool. It is 0 when tag 7 is absent, and any meaning of
        /// non-zero values is decided outside this class.
        /// </summary>
        private int _iHideTitle = 0;
        private string _sContent = "";

        public int iId
        {

            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        public string sCoverUrl
        {

            get
            {
                return _sCoverUrl;
            }
            set
            {
                _sCoverUrl = value;
            }
        }

        public string sTitle
        {

            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        public string sSubTitle
        {

            get
            {
                return _sSubTitle;
            }
            set
            {
                _sSubTitle = value;
            }
        }

        public string sAction
        {

            get
            {
                return _sAction;
            }
            set
            {
                _sAction = value;
            }
        }

        public int iType
        {

            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }

        public string sIcon
        {

            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }

        public int iHideTitle
        {

            get
            {
                return _iHideTitle;
            }
            set
            {
                _iHideTitle = value;
            }
        }

        public string sContent
        {

            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }

        /// <summary>
        /// The only member without a default. It is null until ReadFrom finds tag 9 and stays null
        /// when that tag is missing.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mpExtInfo { get; set; }

        /// <summary>
        /// Write order equals tag order 0 to 9. A new field needs a number above 9 that the service
        /// also uses.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sCoverUrl, 1, true);
            _os.Write(this.sTitle, 2, true);
            _os.Write(this.sSubTitle, 3, true);
            _os.Write(this.sAction, 4, true);
            _os.Write(this.iType, 5);
            _os.Write(this.sIcon, 6, true);
            _os.Write(this.iHideTitle, 7);
            _os.Write(this.sContent, 8, true);
            _os.Write((System.Collections.IDictionary)this.mpExtInfo, 9);
        }

        /// <summary>
        /// Each read passes the current value as the fallback, so absent tags keep the prior
        /// contents.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);
            this.sCoverUrl = _is.Read(this.sCoverUrl, 1, false);
            this.sTitle = _is.Read(this.sTitle, 2, false);
            this.sSubTitle = _is.Read(this.sSubTitle, 3, false);
            this.sAction = _is.Read(this.sAction, 4, false);
            this.iType = _is.Read(this.iType, 5, false);
            this.sIcon = _is.Read(this.sIcon, 6, false);
            this.iHideTitle = _is.Read(this.iHideTitle, 7, false);
            this.sContent = _is.Read(this.sContent, 8, false);
            this.mpExtInfo = (System.Collections.Generic.Dictionary<System.String, System.String>)_is.Read<System.Collections.Generic.Dictionary<System.String, System.String>>(this.mpExtInfo, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iId, "iId");
            _jd.Display(this.sCoverUrl, "sCoverUrl");
            _jd.Display(this.sTitle, "sTitle");
            _jd.Display(this.sSubTitle, "sSubTitle");
            _jd.Display(this.sAction, "sAction");
            _jd.Display(this.iType, "iType");
            _jd.Display(this.sIcon, "sIcon");
            _jd.Display(this.iHideTitle, "iHideTitle");
            _jd.Display(this.sContent, "sContent");
            _jd.Display<System.String, System.String>(this.mpExtInfo, "mpExtInfo");
        }

        public MixCard()
        {
        }
    }
}
