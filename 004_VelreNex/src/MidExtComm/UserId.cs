/*
 * Serializes a seven-field user identity as JCE tags 0 to 6: a long at tag 0, an int at tag 5 and
 * strings at the other tags. WriteTo, ReadFrom and Display all walk the fields in the same tag
 * order. Every field has a non-null default, so a fresh instance encodes zeros and empty strings.
 */
using System.Text;

namespace MidExtComm
{
    /// <summary>
    /// User identity with tags 0 to 6. The requests shown declare tId as ZENTERIX.UserId, not this
    /// type, so the two must be kept apart.
    /// </summary>
    public sealed class UserId : Wup.Jce.JceStruct
    {
        private long _lUid = 0;

        private string _sGuid = "";

        private string _sToken = "";

        private string _sZenteRixUA = "";

        private string _sCookie = "";

        private int _iTokenType = 0;

        private string _sDeviceInfo = "";

        public long lUid
        {
            get { return _lUid; }

            set { _lUid = value; }
        }

        public string sGuid
        {
            get { return _sGuid; }

            set { _sGuid = value; }
        }

        public string sToken
        {
            get { return _sToken; }

            set { _sToken = value; }
        }

        public string sZenteRixUA
        {
            get { return _sZenteRixUA; }

            set { _sZenteRixUA = value; }
        }

        public string sCookie
        {
            get { return _sCookie; }

            set { _sCookie = value; }
        }

        public int iTokenType
        {
            get { return _iTokenType; }

            set { _iTokenType = value; }
        }

        public string sDeviceInfo
        {
            get { return _sDeviceInfo; }

            set { _sDeviceInfo = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Numeric fields use the two-argument Write, while each string field passes an extra
            // true argument. The tag sequence 0 to 6 must stay aligned with ReadFrom.
            _os.Write(lUid, 0);
            _os.Write(sGuid, 1, true);
            _os.Write(sToken, 2, true);
            _os.Write(sZenteRixUA, 3, true);
            _os.Write(sCookie, 4, true);
            _os.Write(iTokenType, 5);
            _os.Write(sDeviceInfo, 6, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // A missing tag leaves the field at the value passed in, so reading into a reused
            // instance can keep values from its earlier contents.
            lUid = _is.Read(lUid, 0, false);
            sGuid = _is.Read(sGuid, 1, false);
            sToken = _is.Read(sToken, 2, false);
            sZenteRixUA = _is.Read(sZenteRixUA, 3, false);
            sCookie = _is.Read(sCookie, 4, false);
            iTokenType = _is.Read(iTokenType, 5, false);
            sDeviceInfo = _is.Read(sDeviceInfo, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            // Display labels each value with its property name at indentation _level, in the order
            // the fields are tagged.
            _ds.Display<long>(this.lUid, "lUid");
            _ds.Display<string>(this.sGuid, "sGuid");
            _ds.Display<string>(this.sToken, "sToken");
            _ds.Display<string>(this.sZenteRixUA, "sZenteRixUA");
            _ds.Display<string>(this.sCookie, "sCookie");
            _ds.Display<int>(this.iTokenType, "iTokenType");
            _ds.Display<string>(this.sDeviceInfo, "sDeviceInfo");
        }
    }
}
