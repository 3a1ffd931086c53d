/*
 * Describes one video stream as a Jce-serializable record: its size, width, height, format, URLs,
 * bitrate, codec, extra parameters and line indices. WriteTo and ReadFrom walk the same thirteen
 * fields under fixed tags 0 to 12, and Display prints them in the same order. A field's tag must
 * match between writer and reader, or a peer reads values into the wrong fields.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class VideoStreamInfo : JceStruct
    {
        public string sSize { get => _sSize; set => _sSize = value; }
        public string sWidth { get => _sWidth; set => _sWidth = value; }
        public string sHeight { get => _sHeight; set => _sHeight = value; }
        public string sFormat { get => _sFormat; set => _sFormat = value; }
        public string sUrl { get => _sUrl; set => _sUrl = value; }
        public string sM3u8 { get => _sM3u8; set => _sM3u8 = value; }
        public string sTs1Url { get => _sTs1Url; set => _sTs1Url = value; }
        public string sTs1Offset { get => _sTs1Offset; set => _sTs1Offset = value; }
        public int iBitRate { get => _iBitRate; set => _iBitRate = value; }
        public string sCodec { get => _sCodec; set => _sCodec = value; }
        /// <summary>
        /// Unlike the other properties it has no backing field or initializer, so it is null until
        /// it is assigned or read from a stream.
        /// </summary>
        public Dictionary<string, string> mpExtraParam { get; set; }
        public int iLineIndex { get => _iLineIndex; set => _iLineIndex = value; }
        public int iM3u8LineIndex { get => _iM3u8LineIndex; set => _iM3u8LineIndex = value; }

        /// <summary>
        /// Writes the fields in ascending tag order; strings use the three-argument overload with
        /// true, while the three ints and the dictionary use the two-argument overload.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sSize, 0, true);
            _os.Write(this.sWidth, 1, true);
            _os.Write(this.sHeight, 2, true);
            _os.Write(this.sFormat, 3, true);
            _os.Write(this.sUrl, 4, true);
            _os.Write(this.sM3u8, 5, true);
            _os.Write(this.sTs1Url, 6, true);
            _os.Write(this.sTs1Offset, 7, true);
            _os.Write(this.iBitRate, 8);
            _os.Write(this.sCodec, 9, true);
            // The cast passes the map to the non-generic IDictionary overload of Write.
            _os.Write((System.Collections.IDictionary)this.mpExtraParam, 10);
            _os.Write(this.iLineIndex, 11);
            _os.Write(this.iM3u8LineIndex, 12);
        }

        /// <summary>
        /// Every field is read as optional, and each current value goes in as the default, so a
        /// stream that lacks a tag leaves that field as it was, for example "" or 0 on a fresh
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sSize = _is.Read(this.sSize, 0, false);
            this.sWidth = _is.Read(this.sWidth, 1, false);
            this.sHeight = _is.Read(this.sHeight, 2, false);
            this.sFormat = _is.Read(this.sFormat, 3, false);
            this.sUrl = _is.Read(this.sUrl, 4, false);
            this.sM3u8 = _is.Read(this.sM3u8, 5, false);
            this.sTs1Url = _is.Read(this.sTs1Url, 6, false);
            this.sTs1Offset = _is.Read(this.sTs1Offset, 7, false);
            this.iBitRate = _is.Read(this.iBitRate, 8, false);
            this.sCodec = _is.Read(this.sCodec, 9, false);
            // The generic Read needs the concrete Dictionary type to build the map; if tag 10 is
            // absent this property stays null.
            this.mpExtraParam = _is.Read<Dictionary<string, string>>(this.mpExtraParam, 10, false);
            this.iLineIndex = _is.Read(this.iLineIndex, 11, false);
            this.iM3u8LineIndex = _is.Read(this.iM3u8LineIndex, 12, false);
        }

        /// <summary>
        /// Display labels each value with its property name, in the same order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sSize, "sSize");
            _ds.Display(this.sWidth, "sWidth");
            _ds.Display(this.sHeight, "sHeight");
            _ds.Display(this.sFormat, "sFormat");
            _ds.Display(this.sUrl, "sUrl");
            _ds.Display(this.sM3u8, "sM3u8");
            _ds.Display(this.sTs1Url, "sTs1Url");
            _ds.Display(this.sTs1Offset, "sTs1Offset");
            _ds.Display(this.iBitRate, "iBitRate");
            _ds.Display(this.sCodec, "sCodec");
            _ds.Display<string, string>(this.mpExtraParam, "mpExtraParam");
            _ds.Display(this.iLineIndex, "iLineIndex");
            _ds.Display(this.iM3u8LineIndex, "iM3u8LineIndex");
        }

        /// <summary>
        /// Each string starts as "" and each int as 0, so a new instance serializes without null
        /// strings.
        /// </summary>
        private string _sSize = "";

        private string _sWidth = "";

        private string _sHeight = "";

        private string _sFormat = "";

        private string _sUrl = "";

        private string _sM3u8 = "";

        private string _sTs1Url = "";

        private string _sTs1Offset = "";

        private int _iBitRate = 0;

        private string _sCodec = "";

        private int _iLineIndex = 0;

        private int _iM3u8LineIndex = 0;
    }
}
