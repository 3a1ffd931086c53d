/*
 * Uses TafReq's tags 0 to 3 for the same id, mode, function name and payload, and adds iRetCode at
 * tag 4. Because the first four tags match, the shared fields line up between the two structs, and
 * the return code sits after them at the next free tag.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace AnchorLocalTaf {
    internal class TafRsp : JceStruct {
        public int iReqId { get; set; }
        public int iReqMode { get; set; }
        public string sFuncName { get; set; }
        public List<byte> vData { get; set; }
        public int iRetCode { get; set; }
        
        public override void ReadFrom(JceInputStream _is) {
            this.iReqId = _is.Read(iReqId, 0, false);
            this.iReqMode = _is.Read(iReqMode, 1, false);
            this.sFuncName = _is.Read(sFuncName, 2, false);
            this.vData = (List<byte>)_is.Read(vData, 3, false);
            this.iRetCode = _is.Read(iRetCode, 4, false);
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iReqId, 0);
            _os.Write(iReqMode, 1);
            _os.Write(sFuncName, 2);
            _os.Write(vData, 3);
            _os.Write(iRetCode, 4);
        }
    }
}
