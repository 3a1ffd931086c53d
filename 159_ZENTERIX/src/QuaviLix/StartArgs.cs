/*
 * Carries a URL string and three integers as a JCE struct. WriteTo emits them under tags 0 to 3,
 * ReadFrom reads each one back under the same tag, and Display prints them by name through
 * JceDisplayer.
 */
using System.Text;
using Wup.Jce;

namespace QuaviLix
{
    public sealed class StartArgs : JceStruct
    {
        public string sUrl { get; set; } = "";
        public int iType { get; set; }
        public int iVolume { get; set; }
        public int iHyAudioClientType { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, false);
            _os.Write(iType, 1);
            _os.Write(iVolume, 2);
            _os.Write(iHyAudioClientType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Fields are matched by tag, not by position, so each tag number here must equal the
            // one WriteTo uses for the same field.
            sUrl = _is.Read(sUrl, 0, false);
            iType = _is.Read(iType, 1, false);
            iVolume = _is.Read(iVolume, 2, false);
            iHyAudioClientType = _is.Read(iHyAudioClientType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display(sUrl, "sUrl");
            displayer.Display(iType, "iType");
            displayer.Display(iVolume, "iVolume");
            displayer.Display(iHyAudioClientType, "iHyAudioClientType");
        }
    }
}
