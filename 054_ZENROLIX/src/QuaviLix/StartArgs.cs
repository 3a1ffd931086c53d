/*
 * Holds a URL and three integer settings, and converts them to and from the Jce tagged binary
 * format, using tags 0 to 3 in field order. It also renders them as text through JceDisplayer.
 * WriteTo and ReadFrom use the same tag numbers, so both must change together.
 */
using System.Text;
using Wup.Jce;

namespace QuaviLix
{
    public sealed class StartArgs : JceStruct
    {
        /// <summary>
        /// Defaults of empty string and zero mean a fresh instance never serializes a null URL.
        /// </summary>
        private string _sUrl = "";
        public string sUrl { get { return _sUrl; } set { _sUrl = value; } }
        private int _iType = 0;
        public int iType { get { return _iType; } set { _iType = value; } }
        private int _iVolume = 0;
        public int iVolume { get { return _iVolume; } set { _iVolume = value; } }

        private int _iHyAudioClientType = 0;
        public int iHyAudioClientType { get { return _iHyAudioClientType; } set { _iHyAudioClientType = value; } }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, false);
            _os.Write(iType, 1);
            _os.Write(iVolume, 2);
            _os.Write(iHyAudioClientType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value in and marks the field as not required.
            sUrl = _is.Read(sUrl, 0, false);
            iType = _is.Read(iType, 1, false);
            iVolume = _is.Read(iVolume, 2, false);
            iHyAudioClientType = _is.Read(iHyAudioClientType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Display lists the fields in the same order as the tags.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sUrl, "sUrl");
            _ds.Display(iType, "iType");
            _ds.Display(iVolume, "iVolume");
            _ds.Display(iHyAudioClientType, "iHyAudioClientType");
        }
    }
}
