using Wup.Jce;

namespace PriviZa.Req
{
    public class OfflineReq : JceStruct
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


        public int iReqId
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
            this.TraceId = ins.Read(this.TraceId, 1, false);
            this.iReqId = ins.Read(this.iReqId, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AdvReqInfo, 0);
            ous.Write(this.TraceId, 1, true);
            ous.Write(this.iReqId, 2);
        }
    }
}
