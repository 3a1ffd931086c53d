/*
 * Serializable message carrying a UserId tId on Jce tag 0 and a long lUid on tag 1. WriteTo and
 * ReadFrom must keep these tags in step, and Display prints both.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetMakeFriendsAnnouncementReq : Wup.Jce.JceStruct
    {
        public GetMakeFriendsAnnouncementReq()
        {
        }

        /// <summary>
        /// Has no initializer, so it is null until it is assigned or read back from tag 0.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }
        
        long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId,0);
            _os.Write(this.lUid,1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId= (ZENTERIX.UserId)_is.Read(this.tId,0,false);
            this.lUid= _is.Read(this.lUid,1,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lUid, "lUid");
        }
    }
}
