/*
 * Serializable message with a UserId tId, a long lPid and a long lSessionId on Jce tags 0, 1 and
 * 2. WriteTo emits them in tag order, ReadFrom reads the same tags as optional fields, and Display
 * prints each by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetApplySeatPrivilegeReq : Wup.Jce.JceStruct
    {
        public GetApplySeatPrivilegeReq()
        {
        }

        /// <summary>
        /// tId has no default and stays null until it is assigned or read from tag 0.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }
        
        long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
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
            _os.Write(this.lPid,1);
            _os.Write(this.lSessionId,2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current property value as the fallback, so absent longs keep 0.
            this.tId= (ZENTERIX.UserId)_is.Read(this.tId,0,false);
            this.lPid= _is.Read(this.lPid,1,false);
            this.lSessionId= _is.Read(this.lSessionId,2,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lSessionId, "lSessionId");
        }
    }
}
