/*
 * Carries a UserId at tag 0 and a long at tag 1 through the JCE stream: WriteTo writes them in tag
 * order, ReadFrom reads the same tags back, and Display prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetACGuestLevelProgressReq : JceStruct
    {
        public UserId tId { get; set; }

        private long _lUid = 0L;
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
            // Read returns object for a struct, so the result is cast. The tag numbers here must
            // stay equal to those in WriteTo.
            tId = (UserId) _is.Read(tId, 0, false);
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
