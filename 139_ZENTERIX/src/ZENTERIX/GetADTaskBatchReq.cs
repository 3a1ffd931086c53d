using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the advert tasks of several businesses at once, keyed by business.
    /// </summary>
    public sealed class GetADTaskBatchReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        public Dictionary<int, GetADTaskReq> mpReqList
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(mpReqList, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            mpReqList = (Dictionary<int, GetADTaskReq>)_is.Read(mpReqList, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(mpReqList, "mpReqList");
        }
    }
}
