/*
 * Wraps one list of PrizeRecord under Jce tag 0, with each element carried through PrizeRecord's
 * own tags 0 to 11. The list is null on a new object until it is assigned or read.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UserPrizeRecordListRsp : JceStruct
    {
        public List<PrizeRecord> vRecordList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vRecordList, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            vRecordList = (List<PrizeRecord>)_is.Read<List<PrizeRecord>>(vRecordList, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDis = new JceDisplayer(_os, _level);
            jceDis.Display<PrizeRecord>(vRecordList, "vRecordList");
        }
    }
}
