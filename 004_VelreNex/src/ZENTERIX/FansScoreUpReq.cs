/*
 * Carries a fan score-up request: a user identifier under tag 0 and lPid under tag 1. WriteTo
 * writes these fields, ReadFrom reads them back, and Display prints them, all in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class FansScoreUpReq : JceStruct
    {
        private long _lPid = 0L;

        /// <summary>
        /// Has no initializer, so it is null until it is assigned or read.
        /// </summary>
        public UserId tUserId { get; set; }
        public long lPid { get => _lPid; set => _lPid = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = _is.Read<UserId>(tUserId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
