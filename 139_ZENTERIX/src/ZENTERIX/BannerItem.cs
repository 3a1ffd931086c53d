using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A banner picture and the link it opens.
    /// </summary>
    public sealed class BannerItem : JceStruct
    {
        private string _sImage = "";

        public string sImage
        {
            get { return _sImage; }
            set { _sImage = value; }
        }

        private string _sUrl = "";

        public string sUrl
        {
            get { return _sUrl; }
            set { _sUrl = value; }
        }

        private string _sSubject = "";

        /// <summary>The banner's title, which the live page reports on show and click.</summary>
        public string sSubject
        {
            get { return _sSubject; }
            set { _sSubject = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sImage, 0);
            _os.Write(sUrl, 1);
            _os.Write(sSubject, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sImage = _is.Read(sImage, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
            sSubject = _is.Read(sSubject, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sImage, "sImage");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(sSubject, "sSubject");
        }
    }
}
