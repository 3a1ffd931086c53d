/*
 * Identifies a user by business id, numeric uid, user-agent string, guid and a nested AuthToken,
 * serialized as a Jce structure under tags 0 to 4.
 */
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
    public sealed class BizUserId : JceStruct
    {
        public string sBizId { get { return _sBizId; } set { _sBizId = value; } }
        private string _sBizId = "";
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        private long _lUid = default;
        public string sUA { get { return _sUA; } set { _sUA = value; } }
        private string _sUA = "";
        public string sGuid { get { return _sGuid; } set { _sGuid = value; } }
        private string _sGuid = "";
        /// <summary>
        /// This property has no initializer, so it stays null until it is assigned or filled by
        /// ReadFrom.
        /// </summary>
        public AuthToken tToken { get; set; }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sBizId, 0, false);
            _os.Write(this.lUid, 1);
            _os.Write(this.sUA, 2, false);
            _os.Write(this.sGuid, 3, false);
            // The tags here must match those in ReadFrom, because renumbering any of them breaks
            // exchange with any peer that uses the current numbering.
            _os.Write(this.tToken, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sBizId = _is.Read(this.sBizId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.sUA = _is.Read(this.sUA, 2, false);
            this.sGuid = _is.Read(this.sGuid, 3, false);
            // The nested token is decoded as its own Jce structure, and the current tToken is the
            // fallback when tag 4 is absent.
            this.tToken = _is.Read<AuthToken>(this.tToken, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sBizId, "sBizId");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sUA, "sUA");
            _ds.Display(this.sGuid, "sGuid");
            _ds.Display(this.tToken, "tToken");
        }
    }
}
