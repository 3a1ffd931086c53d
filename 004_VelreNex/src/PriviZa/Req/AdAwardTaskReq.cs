/*
 * Encodes an ad award task request as a JCE struct under tags 0 to 3: a request type, a user id, a
 * task id and a business code. Reading and writing use the same order.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class AdAwardTaskReq : JceStruct
    {
        public int ReqAdvType { get; set; }
        public string ADuUid { get; set; } = "";
        public string TaskId { get; set; } = "";
        public int iBusiness { get; set; }
        /// <summary>
        /// The strings fall back to empty and the ints to 0 when their tags are missing.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            this.ReqAdvType = ins.Read(this.ReqAdvType, 0, false);
            this.ADuUid = ins.Read(this.ADuUid, 1, false);
            this.TaskId = ins.Read(this.TaskId, 2, false);
            this.iBusiness = ins.Read(this.iBusiness, 3, false);
        }
        
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.ReqAdvType, 0);
            ous.Write(this.ADuUid, 1);
            ous.Write(this.TaskId, 2);
            ous.Write(this.iBusiness, 3);
        }
    }
}
