/*
 * Describes one video definition option, mostly as strings, and moves it through JCE. WriteTo
 * emits the thirteen fields under tags 0 to 12, ReadFrom reads them back under the same tags, and
 * Display writes each field with its name as debug text. The tag numbers, not the order of fields
 * in the class, define the wire format, so a field's tag must stay the same in both methods.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /**
	* 视频码率切换
	*/
    public sealed class VideoDefinitionInfo : JceStruct
    { 
        /// <summary>
        /// Each property wraps a backing field declared at the end of the class; those fields start
        /// at "" or 0, so a new instance has no null strings.
        /// </summary>
        public string sSize { get { return _sSize; } set { _sSize = value; } }
        public string sWidth { get { return _sWidth; } set { _sWidth = value; } }
        public string sHeight { get { return _sHeight; } set { _sHeight = value; } }
        public string sDefinition { get { return _sDefinition; } set { _sDefinition = value; } }
        public string sUrl { get { return _sUrl; } set { _sUrl = value; } }
        public string sM3u8 { get { return _sM3u8; } set { _sM3u8 = value; } }
        public string sDefName { get { return _sDefName; } set { _sDefName = value; } }
        public string sDuration { get { return _sDuration; } set { _sDuration = value; } }
        public string sFormat { get { return _sFormat; } set { _sFormat = value; } }
        public string sTs1Url { get { return _sTs1Url; } set { _sTs1Url = value; } }
        public string sTs1Offset { get { return _sTs1Offset; } set { _sTs1Offset = value; } }
        public int iLine { get { return _iLine; } set { _iLine = value; } }
        public int iBitrate { get { return _iBitrate; } set { _iBitrate = value; } }

        /// <summary>
        /// Tags here must match ReadFrom one for one; for example, sUrl goes out as tag 4 and is
        /// read back from tag 4.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sSize, 0, false);
            _os.Write(sWidth, 1, false);
            _os.Write(sHeight, 2, false);
            _os.Write(sDefinition, 3, false);
            _os.Write(sUrl, 4, false);
            _os.Write(sM3u8, 5, false);
            _os.Write(sDefName, 6, false);
            _os.Write(sDuration, 7, false);
            _os.Write(sFormat, 8, false);
            _os.Write(sTs1Url, 9, false);
            _os.Write(sTs1Offset, 10, false);
            _os.Write(iLine, 11);
            _os.Write(iBitrate, 12);
        }

        /// <summary>
        /// Each Read gets the property's current value and false, so every field is optional. A tag
        /// missing from the stream leaves the current value in place, which on a new instance is ""
        /// or 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sSize = _is.Read(sSize, 0, false);
            sWidth = _is.Read(sWidth, 1, false);
            sHeight = _is.Read(sHeight, 2, false);
            sDefinition = _is.Read(sDefinition, 3, false);
            sUrl = _is.Read(sUrl, 4, false);
            sM3u8 = _is.Read(sM3u8, 5, false);
            sDefName = _is.Read(sDefName, 6, false);
            sDuration = _is.Read(sDuration, 7, false);
            sFormat = _is.Read(sFormat, 8, false);
            sTs1Url = _is.Read(sTs1Url, 9, false);
            sTs1Offset = _is.Read(sTs1Offset, 10, false);
            iLine = _is.Read(iLine, 11, false);
            iBitrate = _is.Read(iBitrate, 12, false);
        }

        /// <summary>
        /// _level is handed to JceDisplayer unchanged; the names passed here are only labels and do
        /// not affect the wire format.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            var d = new JceDisplayer(_os, _level);
            d.Display(sSize, "sSize");
            d.Display(sWidth, "sWidth");
            d.Display(sHeight, "sHeight");
            d.Display(sDefinition, "sDefinition");
            d.Display(sUrl, "sUrl");
            d.Display(sM3u8, "sM3u8");
            d.Display(sDefName, "sDefName");
            d.Display(sDuration, "sDuration");
            d.Display(sFormat, "sFormat");
            d.Display(sTs1Url, "sTs1Url");
            d.Display(sTs1Offset, "sTs1Offset");
            d.Display(iLine, "iLine");
            d.Display(iBitrate, "iBitrate");
        }

        private string _sSize = "";
        private string _sWidth = "";
        private string _sHeight = "";
        private string _sDefinition = "";
        private string _sUrl = "";
        private string _sM3u8 = "";
        private string _sDefName = "";
        private string _sDuration = "";
        private string _sFormat = "";
        private string _sTs1Url = "";
        private string _sTs1Offset = "";
        private int _iLine = 0;
        private int _iBitrate = 0;
    } //public sealed class VideoDefinitionInfo


}//ZENTERIX
