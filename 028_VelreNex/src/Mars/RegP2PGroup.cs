/*
 * Carries a list of group strings, a register flag and a 64-bit request id under tags 0, 1 and 2.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Mars
{
    public class RegP2PGroup : JceStruct
    {
        /// <summary>
        /// vGroup has no initializer, so a new instance holds null here until ReadFrom or the
        /// caller assigns a list.
        /// </summary>
        public List<string> vGroup { get; set; }
        public bool bReg { get; set; }
        public long lReqId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            vGroup = _is.Read(vGroup, 0, false);
            bReg = _is.Read(bReg, 1, false);
            lReqId = _is.Read(lReqId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGroup, 0);
            _os.Write(bReg, 1);
            _os.Write(lReqId, 2);
        }
    }
}
