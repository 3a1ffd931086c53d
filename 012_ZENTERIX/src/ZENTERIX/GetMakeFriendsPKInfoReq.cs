/*
 * Serializable message holding a UserId tId on Jce tag 0 and a long lPid on tag 1. WriteTo encodes
 * them, ReadFrom decodes them, and Display prints them, all in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetMakeFriendsPKInfoReq : Wup.Jce.JceStruct
    {
        public GetMakeFriendsPKInfoReq()
        {
        }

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
            // The UserId read returns an object that is cast back to UserId, and lPid stays 0 if
            // tag 1 is absent.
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
