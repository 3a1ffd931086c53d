/*
 * Encodes a group string, a register flag, a 32-bit return code and a 64-bit request id under tags
 * 0 to 3, in that order.
 */
using System;
using Wup.Jce;

namespace VelreNex.Mars
{
    public class RegChatGroupRsp : JceStruct
    {
        public string sGroups { get; set; } = "";
        public bool bReg { get; set; }
        public Int32 iRet { get; set; }
        public long lReqId { get; set; }

        /// <summary>
        /// Every field is optional, so a message lacking tag 2 leaves iRet at its prior value,
        /// which is 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sGroups = _is.Read(sGroups, 0, false);
            bReg = _is.Read(bReg, 1, false);
            iRet = _is.Read(iRet, 2, false);
            lReqId = _is.Read(lReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sGroups, 0);
            _os.Write(bReg, 1);
            _os.Write(iRet, 2);
            _os.Write(lReqId, 3);
        }
    }
}
