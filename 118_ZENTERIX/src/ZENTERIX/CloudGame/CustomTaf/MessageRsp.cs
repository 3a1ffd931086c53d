/*
 * Jce response that mirrors MessageReq: an unsigned message code, a sequence id and a byte payload
 * named vRspData under tags 0, 1 and 2.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.MessageRsp
    /// </summary>
    public class MessageRsp : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.MessageRsp.Message
        /// </summary>
        public UInt32 Message { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.MessageRsp.SeqId
        /// </summary>
        public long SeqId { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.MessageRsp.vRspData
        /// </summary>
        public List<byte> vRspData { get; set; }



        /// <summary>
        /// All three tags are read as required, and the payload is cast back to List&lt;byte&gt;.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.Message = _is.Read(this.Message, 0, true);
            this.SeqId = _is.Read(this.SeqId, 1, true);
            this.vRspData = (List<byte>)_is.Read(this.vRspData, 2, true);
        }

        /// <summary>
        /// Writes tags 0 through 2 in the order that ReadFrom reads them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Message, 0);
            _os.Write(this.SeqId, 1);
            _os.Write(this.vRspData, 2);
        }
    }
}
