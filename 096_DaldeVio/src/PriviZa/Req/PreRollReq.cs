using Wup.Jce;

namespace PriviZa.Req
{
    /// <summary>
    /// Pre-roll request. The trace id sits at tag 1 here, whereas RewardReq puts it at tag 3, so
    /// tag numbers are per type and not shared.
    /// </summary>
    public class PreRollReq : JceStruct
    {
        public AdvReq AdvReqInfo
        {
            get;
            set;
        }

        public string TraceId
        {
            get;
            set;
        } = "";


        public int iTestType
        {
            get;
            set;
        }

        public int iTestTimeType
        {
            get;
            set;
        }

        public int iReqId
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
            this.TraceId = ins.Read(this.TraceId, 1, false);
            this.iTestType = ins.Read(this.iTestType, 2, false);
            this.iTestTimeType = ins.Read(this.iTestTimeType, 3, false);
            this.iReqId = ins.Read(this.iReqId, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AdvReqInfo, 0);
            ous.Write(this.TraceId, 1, true);
            ous.Write(this.iTestType, 2);
            ous.Write(this.iTestTimeType, 3);
            ous.Write(this.iReqId, 4);
        }
    }
}
