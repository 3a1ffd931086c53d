/*
 * Holds the identity of one auditor as a Jce struct: a uid, a second numeric id, a nickname and an
 * avatar URL. Tags 0 to 3 in WriteTo match those in ReadFrom so the item survives a round trip,
 * and Display prints the same four fields.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class AuditorItem : JceStruct
    {
        public long lUid
        {
            get => _lUid;
            set => _lUid = value;
        }

        public long lYYID
        {
            get => _lYYID;
            set => _lYYID = value;
        }

        public string sNick
        {
            get => _sNick;
            set => _sNick = value;
        }

        public string sAvatarUrl
        {
            get => _sAvatarUrl;
            set => _sAvatarUrl = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lYYID, 1);
            _os.Write(sNick, 2, true);
            _os.Write(sAvatarUrl, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lYYID = _is.Read(lYYID, 1, false);
            // Optional reads fall back to the current value, so an absent nickname or avatar stays
            // the empty string set below rather than becoming null.
            sNick = _is.Read(sNick, 2, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(lUid, "lUid");
            jd.Display(lYYID, "lYYID");
            jd.Display(sNick, "sNick");
            jd.Display(sAvatarUrl, "sAvatarUrl");
        }

        private long _lUid;
        private long _lYYID;
        private string _sNick = "";
        private string _sAvatarUrl = "";
    }
}
