/*
 * Describes a popup button as a three-field Jce struct: a title string at tag 0, an action string
 * at tag 1 and an integer login status at tag 2. WriteTo writes these fields, ReadFrom restores
 * them and Display prints them.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 弹窗按钮
    /// </summary>
    public sealed class PopupButtonInfo : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTitle, 0, true);
            _os.Write(sActionUrl, 1, true);
            _os.Write(iLoginStatus, 2);
        }

        /// <summary>
        /// All three tags are read as optional, so an absent tag keeps the value already held,
        /// which on a new instance is the field initializer (empty string or 0).
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sTitle = _is.Read(this.sTitle, 0, false);
            this.sActionUrl = _is.Read(this.sActionUrl, 1, false);
            this.iLoginStatus = _is.Read(this.iLoginStatus, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.sActionUrl, "sActionUrl");
            _ds.Display(this.iLoginStatus, "iLoginStatus");
        }

        private string _sTitle = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        private string _sActionUrl = "";
        public string sActionUrl
        {
            get { return _sActionUrl; }
            set { _sActionUrl = value; }
        }

        private int _iLoginStatus = 0;
        public int iLoginStatus
        {
            get { return _iLoginStatus; }
            set { _iLoginStatus = value; }
        }
    }
}
