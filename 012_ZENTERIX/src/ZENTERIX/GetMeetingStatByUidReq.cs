/*
 * Serializable message carrying a UserId tId, a long lUid and a long lSessionId on Jce tags 0, 1
 * and 2. WriteTo, ReadFrom and Display each process them in that tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetMeetingStatByUidReq : Wup.Jce.JceStruct
    {
        public GetMeetingStatByUidReq()
        {
        }

        /// <summary>
        /// Null until it is assigned or decoded, unlike lUid and lSessionId, which start at 0.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }
        
        long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        long _lSessionId = 0;
        public long lSessionId
        {
            get { return _lSessionId; }
            set { _lSessionId = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId,0);
            _os.Write(this.lUid,1);
            _os.Write(this.lSessionId,2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All three reads are optional and take the current values as fallbacks. A payload
            // with only tag 1 still yields lUid and leaves tId and lSessionId unchanged.
            this.tId= (ZENTERIX.UserId)_is.Read(this.tId,0,false);
            this.lUid= _is.Read(this.lUid,1,false);
            this.lSessionId= _is.Read(this.lSessionId,2,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lSessionId, "lSessionId");
        }
    }
}
