/*
 * Carries a user identity, an operation type and a list of presenter ids as Jce tags 0, 1 and 2.
 * LTSyncAuthorityCacheReq nests it at tag 1.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ModLotteryAuthorityListReq : JceStruct
    {
        // -1 为缺省值, 1 为覆盖
        private int _iOpType = -1;

        public UserId tUserId { get; set; }

        /// <summary>
        /// iOpType starts at -1, not 0, so a new instance writes -1 unless a caller sets 1 to
        /// request an overwrite.
        /// </summary>
        public int iOpType
        {
            get { return _iOpType; }
            set { _iOpType = value; }
        }

        /// <summary>
        /// Presenter id list at tag 2, null until set or read.
        /// </summary>
        public List<long> vPid { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(tUserId, 0);
        _os.Write(iOpType, 1);
        _os.Write(vPid, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        tUserId = (UserId) _is.Read(tUserId, 0, false);
        iOpType = (int)_is.Read(iOpType, 1, false);
        vPid = (List<long>) _is.Read(vPid, 2, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tUserId, "tUserId");
        _ds.Display(iOpType, "iOpType");
        _ds.Display(vPid, "vPid");
    }

    }
}
