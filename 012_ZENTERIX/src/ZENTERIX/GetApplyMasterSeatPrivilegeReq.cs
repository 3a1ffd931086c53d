/*
 * Serializable message holding a UserId tId and a long lPid. WriteTo writes them under Jce tags 0
 * and 1, ReadFrom reads them back from the same tags, and Display prints both by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetApplyMasterSeatPrivilegeReq : Wup.Jce.JceStruct
    {
        public GetApplyMasterSeatPrivilegeReq()
        {
        }

        /// <summary>
        /// Has no initializer, so tId is null until it is set or decoded from tag 0.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }
        
        long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId,0);
            _os.Write(this.lPid,1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId= (ZENTERIX.UserId)_is.Read(this.tId,0,false);
            this.lPid= _is.Read(this.lPid,1,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
