using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa
{
    /// <summary>
    /// Wraps an opaque byte payload under a bus name. iReqId at tag 3 lets a response be matched to
    /// its request.
    /// </summary>
    public class AdvReqBusData : JceStruct
    {
        public string MsgBusName { get; set; } = "";
        public List<byte> vData { get; set; }
        public int ReqAdvType { get; set; }
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.MsgBusName = ins.Read(this.MsgBusName, 0, false);
            this.vData = (List<byte>)ins.Read(this.vData, 1, false);
            this.ReqAdvType = ins.Read(this.ReqAdvType, 2, false);
            this.iReqId = ins.Read(this.iReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.MsgBusName, 0, true);
            ous.Write(this.vData, 1);
            ous.Write(this.ReqAdvType, 2);
            ous.Write(this.iReqId, 3);
        }

    }
}
