/*
 * Holds a URL and three integer settings and converts them to and from the Jce tagged binary
 * format. WriteTo and ReadFrom use the same tag numbers, 0 to 3, for the same fields, so the two
 * methods must stay in step. Display renders the same four values as text.
 */
using System.Text;

namespace QuaviLix
{
    public sealed class StartArgs : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts as an empty string rather than null because WriteTo sends it under tag 0 with the
        /// required flag set.
        /// </summary>
        private string _sUrl = "";
        private int _iType;
        private int _iVolume;
        private int _iHyAudioClientType;

        public StartArgs()
        {
        }

        public string sUrl
        {
            get { return _sUrl; }
            set { _sUrl = value; }
        }

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        public int iVolume
        {
            get { return _iVolume; }
            set { _iVolume = value; }
        }

        public int iHyAudioClientType
        {
            get { return _iHyAudioClientType; }
            set { _iHyAudioClientType = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Each tag number pairs with the same field in ReadFrom; renumbering one means data
            // written under the old tag no longer lands in this field.
            _os.Write(sUrl, 0, true);
            _os.Write(iType, 1);
            _os.Write(iVolume, 2);
            _os.Write(iHyAudioClientType, 3);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Every read passes the field's current value in and marks its tag optional.
            sUrl = _is.Read(sUrl, 0, false);
            iType = _is.Read(iType, 1, false);
            iVolume = _is.Read(iVolume, 2, false);
            iHyAudioClientType = _is.Read(iHyAudioClientType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sUrl, "sUrl");
            _ds.Display(iType, "iType");
            _ds.Display(iVolume, "iVolume");
            _ds.Display(iHyAudioClientType, "iHyAudioClientType");
        }

    }
}
