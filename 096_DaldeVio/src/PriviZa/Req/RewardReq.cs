using Wup.Jce;

namespace PriviZa.Req
{
    /// <summary>
    /// Request for reward ad slots. Tags 0 to 3 must stay in step between ReadFrom and WriteTo, and
    /// a peer that reads these bytes expects the same numbering.
    /// </summary>
    public class RewardReq : JceStruct
    {
        public AdvReq AdvReqInfo
        {
            get;
            set;
        }

        public int SlotCnt
        {
            get;
            set;
        }

        public string SlotCode
        {
            get;
            set;
        } = "";


        public string Traceid
        {
            get;
            set;
        } = "";


        /// <summary>
        /// Every field is read as optional, so a missing tag leaves the current property value in
        /// place. Defaults set by the initializers therefore survive a sparse message.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            // AdvReqInfo has no initializer, so it is null until set or read. The value passed in
            // is the one that stays when tag 0 is absent.
            this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
            this.SlotCnt = ins.Read(this.SlotCnt, 1, false);
            this.SlotCode = ins.Read(this.SlotCode, 2, false);
            this.Traceid = ins.Read(this.Traceid, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.AdvReqInfo, 0);
            ous.Write(this.SlotCnt, 1);
            // The extra true argument is used on every string write in these files and on no
            // numeric write.
            ous.Write(this.SlotCode, 2, true);
            ous.Write(this.Traceid, 3, true);
        }
    }
}
