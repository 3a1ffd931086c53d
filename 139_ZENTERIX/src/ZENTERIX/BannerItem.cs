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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sImage, 0);
            _os.Write(sUrl, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sImage = _is.Read(sImage, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sImage, "sImage");
            _ds.Display(sUrl, "sUrl");
        }
    }
}
