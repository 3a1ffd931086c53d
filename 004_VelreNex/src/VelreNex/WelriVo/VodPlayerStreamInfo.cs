/*
 * Describes one on-demand stream as eight JCE fields with tags 0 to 7: format, URL, playlist,
 * first segment URL and offset strings, a bitrate, a codec string and an extra parameter map.
 * Display writes the same fields in tag order as text into the caller's StringBuilder at the given
 * level.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public sealed class VodPlayerStreamInfo : JceStruct
    {
        public string sFormat { get; set; } = "";

        public string sUrl { get; set; } = "";

        public string sM3u8 { get; set; } = "";

        public string sTs1Url { get; set; } = "";

        /// <summary>
        /// The segment offset is kept as a string, not a number, so it passes through unparsed.
        /// </summary>
        public string sTs1Offset { get; set; } = "";

        public int iBitrate { get; set; } = 0;

        public string codec { get; set; } = "";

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
            _os.Write(extParam, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sFormat = _is.Read(sFormat, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
            sM3u8 = _is.Read(sM3u8, 2, false);
            sTs1Url = _is.Read(sTs1Url, 3, false);
            sTs1Offset = _is.Read(sTs1Offset, 4, false);
            iBitrate = _is.Read(iBitrate, 5, false);
            codec = _is.Read(codec, 6, false);
            // The map is cast from the untyped result. Without tag 7, extParam stays as it was,
            // which is null on a new instance.
            extParam = (Dictionary<string, string>)_is.Read(extParam, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Each Display call below appends one named field to the caller's builder at the
            // indent given by _level.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sFormat, "sFormat");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(sM3u8, "sM3u8");
            _ds.Display(sTs1Url, "sTs1Url");
            _ds.Display(sTs1Offset, "sTs1Offset");
            _ds.Display(iBitrate, "iBitrate");
            _ds.Display(codec, "codec");
            // The explicit string type arguments select the generic dictionary overload for
            // extParam.
            _ds.Display<string, string>(extParam, "extParam");
        }
    }
}
