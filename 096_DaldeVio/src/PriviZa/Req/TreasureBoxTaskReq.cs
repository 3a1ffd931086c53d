using Wup.Jce;

namespace PriviZa.Req
{
    /// <summary>
    /// Tag 1 is an int FormType here, while the request types above use tag 1 for SlotCnt or
    /// TraceId.
    /// </summary>
    public class TreasureBoxTaskReq : JceStruct
    {
        public AdvReq AdvReqInfo
        {
            get;
            set;
        }

        public int FormType
        {
            get;
            set;
        }

        public string UuidKey
        {
            get;
            set;
        } = "";


        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
            this.FormType = ins.Read(this.FormType, 1, false);
            this.UuidKey = ins.Read(this.UuidKey, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AdvReqInfo, 0);
            ous.Write(this.FormType, 1);
            ous.Write(this.UuidKey, 2, true);
        }
    }
}
