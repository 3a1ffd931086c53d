/*
 * A two-field Jce struct: a UserId struct at tag 0 and lPid at tag 1, written by WriteTo, read
 * back by ReadFrom and printed by Display. tId starts null and lPid starts at 0.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 结束交友悬浮PK
    /// </summary>
    public sealed class StopMFVirtualPKReq : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
        }

        public UserId tId { get; set; }

        private long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
    }
}
