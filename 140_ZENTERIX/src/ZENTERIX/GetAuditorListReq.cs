/*
 * Serializes a request made of a UserId at tag 0 and a long presenter uid at tag 1. ReadFrom reads
 * the same tags as optional, and Display lists both by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetAuditorListReq : JceStruct
    {
        public UserId tId { get; set; }

        /// <summary>
        /// Defaults to 0 until it is set or read.
        /// </summary>
        private long _lPresenterUid = 0L;
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPresenterUid, 1);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            // The cast is needed because Read yields object for a struct.
            tId = (UserId) _is.Read(tId, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
        }
        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
        }
    }
}
