/*
 * Request for a package query that pairs a nested UserId with the lTopSid and lSubSid ids and
 * moves them through Jce tags 0 to 2.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class QueryPackageReq : JceStruct
    {
        /// <summary>
        /// tId has no initializer and is null until set, while both long ids start at 0.
        /// </summary>
        public UserId tId { get; set; }

        public long lTopSid { get { return _lTopSid; } set { _lTopSid = value; } }
        private long _lTopSid = 0L;

        public long lSubSid { get { return _lSubSid; } set { _lSubSid = value; } }
        private long _lSubSid = 0L;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lTopSid, 1);
            _os.Write(lSubSid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The reads are optional. A stream without tag 1 or 2 leaves lTopSid or lSubSid at its
            // current value.
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lTopSid = _is.Read(lTopSid, 1, false);
            lSubSid = _is.Read(lSubSid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lTopSid, "lTopSid");
            _ds.Display(this.lSubSid, "lSubSid");
        }
    }
}
