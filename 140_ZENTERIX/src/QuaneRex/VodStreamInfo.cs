/*
 * Holds six strings, an int iBitrate and a string-to-string dictionary, and converts them to and
 * from Jce tags 0 to 7. WriteTo writes them in tag order, ReadFrom reads each tag optionally back
 * into its property, and Display prints each by name, the dictionary included.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

#nullable disable

namespace QuaneRex
{
    public sealed class VodStreamInfo : JceStruct
    {
        private string _sFormat = "";

        public string sFormat
        {
            get { return _sFormat; }
            set { _sFormat = value; }
        }

        private string _sUrl = "";

        public string sUrl
        {
            get { return _sUrl; }
            set { _sUrl = value; }
        }

        private string _sM3u8 = "";

        public string sM3u8
        {
            get { return _sM3u8; }
            set { _sM3u8 = value; }
        }

        private string _sTs1Url = "";

        public string sTs1Url
        {
            get { return _sTs1Url; }
            set { _sTs1Url = value; }
        }

        private string _sTs1Offset = "";

        public string sTs1Offset
        {
            get { return _sTs1Offset; }
            set { _sTs1Offset = value; }
        }

        private int _iBitrate = 0;

        public int iBitrate
        {
            get { return _iBitrate; }
            set { _iBitrate = value; }
        }

        /// <summary>
        /// Named codec without the prefix the other fields use; it is written under tag 6 with the
        /// same three-argument string Write as its neighbours.
        /// </summary>
        private string _codec = "";

        public string codec
        {
            get { return _codec; }
            set { _codec = value; }
        }

        /// <summary>
        /// Has no initializer, so extParam is null until assigned or read, unlike the strings,
        /// which start empty.
        /// </summary>
        public Dictionary<string, string> extParam { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sFormat, 0, true);
            _os.Write(sUrl, 1, true);
            _os.Write(sM3u8, 2, true);
            _os.Write(sTs1Url, 3, true);
            _os.Write(sTs1Offset, 4, true);
            _os.Write(iBitrate, 5);
            _os.Write(codec, 6, true);
            // The cast to the non-generic IDictionary picks which Write overload the compiler
            // binds for the dictionary.
            _os.Write((System.Collections.IDictionary)extParam, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sFormat = (string)_is.Read(sFormat, 0, false);
            sUrl = (string)_is.Read(sUrl, 1, false);
            sM3u8 = (string)_is.Read(sM3u8, 2, false);
            sTs1Url = (string)_is.Read(sTs1Url, 3, false);
            sTs1Offset = (string)_is.Read(sTs1Offset, 4, false);
            iBitrate = _is.Read(iBitrate, 5, false);
            codec = (string)_is.Read(codec, 6, false);
            // The result is cast back to Dictionary<string, string>, and an absent tag 7 hands
            // back the current extParam.
            extParam = (Dictionary<string, string>)_is.Read(extParam, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sFormat, "sFormat");
            _ds.Display(this.sUrl, "sUrl");
            _ds.Display(this.sM3u8, "sM3u8");
            _ds.Display(this.sTs1Url, "sTs1Url");
            _ds.Display(this.sTs1Offset, "sTs1Offset");
            _ds.Display(this.iBitrate, "iBitrate");
            _ds.Display(this.codec, "codec");
            _ds.Display(this.extParam, "extParam");
        }
    }
}
