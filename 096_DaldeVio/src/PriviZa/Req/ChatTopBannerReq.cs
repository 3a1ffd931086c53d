using Wup.Jce;

namespace PriviZa.Req
{
    public class ChatTopBannerReq : JceStruct
    {
        public AdvReq AdvReqInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 1, not 0, and ReadFrom keeps that 1 when tag 1 is missing from the input.
        /// </summary>
        public int Turn
        {
            get;
            set;
        } = 1;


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
            this.Turn = ins.Read(this.Turn, 1, false);
            this.TraceId = ins.Read(this.TraceId, 2, false);
            this.iReqId = ins.Read(this.iReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AdvReqInfo, 0);
            ous.Write(this.Turn, 1);
            ous.Write(this.TraceId, 2, true);
            ous.Write(this.iReqId, 3);
        }
    }
}
