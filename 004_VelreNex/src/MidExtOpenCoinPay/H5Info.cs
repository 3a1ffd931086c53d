/*
 * Holds a URL at tag 0, integer width and height at tags 1 and 2, and a title at tag 3. It is
 * embedded at tag 1 of the exchange-panel and consume responses.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class H5Info : Wup.Jce.JceStruct
    {
        private string _url = "";

        private int _width = 0;

        private int _height = 0;

        private string _title = "";

        public string url
        {
            get { return _url; }

            set { _url = value; }
        }

        public int width
        {
            get { return _width; }

            set { _width = value; }
        }

        public int height
        {
            get { return _height; }

            set { _height = value; }
        }

        public string title
        {
            get { return _title; }

            set { _title = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(url, 0, true);
            // Width and height are plain ints with no range check, so a fresh instance reads 0 for
            // either one when the sender omits its tag.
            _os.Write(width, 1);
            _os.Write(height, 2);
            _os.Write(title, 3, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            url = _is.Read(url, 0, false);
            width = _is.Read(width, 1, false);
            height = _is.Read(height, 2, false);
            title = _is.Read(title, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<string>(this.url, "url");
            _ds.Display<int>(this.width, "width");
            _ds.Display<int>(this.height, "height");
            _ds.Display<string>(this.title, "title");
        }
    }
}
