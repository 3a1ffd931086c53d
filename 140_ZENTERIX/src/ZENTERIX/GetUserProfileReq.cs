/*
 * Request for a user profile, carried as a JCE struct with a UserId at tag 0 and a uid at tag 1.
 * WriteTo and ReadFrom share this tag map.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserProfileReq : JceStruct
    {
        /// <summary>
        /// Null until assigned, because default! only hides the nullable warning.
        /// </summary>
        public UserId tId { get; set; } = default!;
        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tId is passed to Read, and the result is cast back to UserId.
            tId = (UserId)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
        }
    }
}
