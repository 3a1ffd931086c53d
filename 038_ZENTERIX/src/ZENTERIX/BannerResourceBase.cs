/*
 * Describes one banner asset with two strings and three integers and serializes them under Jce
 * tags 0 to 4. BannerResource embeds it at its own tag 1, so these tag numbers are scoped to this
 * struct and do not clash with the outer ones.
 */
namespace ZENTERIX
{
    using System.Text;

    using Wup.Jce;

    public sealed class BannerResourceBase : Wup.Jce.JceStruct
    {
        private string _sUrl = "";
        private string _sMd5 = "";
        /// <summary>
        /// The three integers start at 0 and take any int value; nothing here ties iWidth or
        /// iHeight to the asset or keeps iShowTime positive.
        /// </summary>
        private int _iWidth = 0;
        private int _iHeight = 0;
        private int _iShowTime = 0;

        public string sUrl
        {
            get
            {
                return this._sUrl;
            }
            set
            {
                this._sUrl = value;
            }
        }

        public string sMd5
        {
            get
            {
                return this._sMd5;
            }
            set
            {
                this._sMd5 = value;
            }
        }

        public int iWidth
        {
            get
            {
                return this._iWidth;
            }
            set
            {
                this._iWidth = value;
            }
        }

        public int iHeight
        {
            get
            {
                return this._iHeight;
            }
            set
            {
                this._iHeight = value;
            }
        }

        public int iShowTime
        {
            get
            {
                return this._iShowTime;
            }
            set
            {
                this._iShowTime = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Strings use the overload with the extra true flag and integers the two-argument one;
            // the tags here must pair with the same fields in ReadFrom.
            _os.Write(this.sUrl, 0, true);
            _os.Write(this.sMd5, 1, true);
            _os.Write(this.iWidth, 2);
            _os.Write(this.iHeight, 3);
            _os.Write(this.iShowTime, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each absent tag leaves its property as it was, so reading a stream with only tags 0
            // and 1 keeps iWidth, iHeight and iShowTime at 0 on a new instance.
            this.sUrl = _is.Read(this.sUrl, 0, false);
            this.sMd5 = _is.Read(this.sMd5, 1, false);
            this.iWidth = _is.Read(this.iWidth, 2, false);
            this.iHeight = _is.Read(this.iHeight, 3, false);
            this.iShowTime = _is.Read(this.iShowTime, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sUrl, "sUrl");
            _ds.Display(this.sMd5, "sMd5");
            _ds.Display(this.iWidth, "iWidth");
            _ds.Display(this.iHeight, "iHeight");
            _ds.Display(this.iShowTime, "iShowTime");
        }
    }
}
