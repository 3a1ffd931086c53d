using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa
{
    /// <summary>
    /// The tag order differs from the property order: vData is tag 0 and SlotCode is tag 3. Any
    /// peer has to follow the tags, not the order the properties are declared in.
    /// </summary>
    public class AdvGetBySlotAd : JceStruct
    {
        public string SlotCode { get; set; } = "";
        public List<byte> vData { get; set; }
        public int ReqAdvType { get; set; }
        public int SlotCnt { get; set; }
        public string AdEnvReqUniqId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            this.vData = (List<byte>)ins.Read(this.vData, 0, false);
            this.ReqAdvType = ins.Read(this.ReqAdvType, 1, false);
            this.SlotCnt = ins.Read(this.SlotCnt, 2, false);
            this.SlotCode = ins.Read(this.SlotCode, 3, false);
            this.AdEnvReqUniqId = ins.Read(this.AdEnvReqUniqId, 4, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            // vData has no initializer and is written without the string flag, so a null list
            // reaches the stream as is.
            ous.Write(this.vData, 0);
            ous.Write(this.ReqAdvType, 1);
            ous.Write(this.SlotCnt, 2);
            ous.Write(this.SlotCode, 3, true);
            ous.Write(this.AdEnvReqUniqId, 4, true);
        }

    }
}
