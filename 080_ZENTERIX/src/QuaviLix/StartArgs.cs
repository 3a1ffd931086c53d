/*
 * Packs four start parameters, one string and three ints, into JCE tags 0 to 3 and restores them
 * by the same numbers. ReadFrom treats every tag as optional, and Display prints the fields under
 * their property names.
 */
using System.Text;
using Wup.Jce;

namespace QuaviLix
{
    public sealed class StartArgs : JceStruct 
    {
        private string _sUrl = "";
        public string sUrl 
        { 
            get { return _sUrl; } 
            set { _sUrl = value;} 
        }

        private int _iType = 0;
        public int iType 
        { 
            get { return _iType; } 
            set { _iType = value;} 
        }

        private int _iVolume = 0;
        public int iVolume 
        { 
            get { return _iVolume; } 
            set { _iVolume = value;} 
        }

        private int _iHyAudioClientType = 0;
        public int iHyAudioClientType 
        { 
            get { return _iHyAudioClientType; } 
            set { _iHyAudioClientType = value;} 
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, true);
            _os.Write(iType, 1);
            // iVolume is sent exactly as set, with no clamping to any range here.
            _os.Write(iVolume, 2);
            _os.Write(iHyAudioClientType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sUrl = _is.Read(sUrl, 0, false);
            // A missing tag leaves the int at its current value (0 on a new instance) rather than
            // failing the read.
            iType = _is.Read(iType, 1, false);
            iVolume = _is.Read(iVolume, 2, false);
            iHyAudioClientType = _is.Read(iHyAudioClientType, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sUrl, "sUrl");
            _ds.Display(iType, "iType");
            _ds.Display(iVolume, "iVolume");
            _ds.Display(iHyAudioClientType, "iHyAudioClientType");
        }
    }
}
