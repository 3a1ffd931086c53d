/*
 * Jce request that pairs a numeric message code and a sequence id with a byte payload. The tag
 * layout (0 for the code, 1 for the sequence id, 2 for the payload) is the same as MessageReq's.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.LocalMessageReq
    /// </summary>
    public class LocalMessageReq : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.LocalMessageReq.Message
        /// </summary>
        public UInt32 Message { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.LocalMessageReq.SeqId
        /// </summary>
        public long SeqId { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.LocalMessageReq.vData
        /// </summary>
        public List<byte> vData { get; set; }


        /// <summary>
        /// All three tags are read as required. The payload comes back as an object and is cast to
        /// List&lt;byte&gt;.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.Message = _is.Read(this.Message, 0, true);
            this.SeqId = _is.Read(this.SeqId, 1, true);
            this.vData = (List<byte>)_is.Read(this.vData, 2, true);
        }

        /// <summary>
        /// Writes the same tags 0 through 2 in the order that ReadFrom uses.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.Message, 0);
            _os.Write(this.SeqId, 1);
            _os.Write(this.vData, 2);
        }
    }
}
