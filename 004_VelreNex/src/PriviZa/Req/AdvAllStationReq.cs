/*
 * Declares four request structs, each carrying the shared AdvReq at tag 0. SearchReq and
 * ChatXfqReq hold only that, while RewardReq and SmallWindmillReq add a slot count and slot code
 * at tags 1 and 2. SmallWindmillReq also adds a source at tag 3. Each ReadFrom mirrors its WriteTo
 * tag for tag.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    /// <summary>
    /// Only wraps AdvReq. The nested struct has no initializer, so it is null until assigned or
    /// read.
    /// </summary>
    public class SearchReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }
        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
        }
    }
    public class ChatXfqReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }
        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
        }
    }

    /// <summary>
    /// SlotCnt defaults to 0 and SlotCode to empty, and ReadFrom keeps those values when tag 1 or
    /// tag 2 is missing.
    /// </summary>
    public class RewardReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }
        public int SlotCnt { get; set; }
        public string SlotCode { get; set; } = "";
        
        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
            SlotCnt = ins.Read(SlotCnt, 1, false);
            SlotCode = ins.Read(SlotCode, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
            ous.Write(SlotCnt, 1);
            ous.Write(SlotCode, 2);
        }
    }

    /// <summary>
    /// Uses the same first three tags as RewardReq and adds Source at tag 3.
    /// </summary>
    public class SmallWindmillReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }
        public int SlotCnt { get; set; }
        public string SlotCode { get; set; } = "";
        public int Source { get; set; }
        
        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
            SlotCnt = ins.Read(SlotCnt, 1, false);
            SlotCode = ins.Read(SlotCode, 2, false);
            Source = ins.Read(Source, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
            ous.Write(SlotCnt, 1);
            ous.Write(SlotCode, 2);
            ous.Write(Source, 3);
        }
    }
}
