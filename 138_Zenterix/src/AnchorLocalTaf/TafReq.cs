/*
 * Frames a call as a JCE struct: a request id, a mode, a function name and a byte payload at tags
 * 0 to 3. The reads are optional, so missing tags keep the current values, and the payload is cast
 * back from the stream's object result.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace AnchorLocalTaf {
    internal class TafReq : JceStruct {
        public int iReqId { get; set; }
        public int iReqMode { get; set; }
        public string sFuncName { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is) {
            this.iReqId = _is.Read(iReqId, 0, false);
            this.iReqMode = _is.Read(iReqMode, 1, false);
            this.sFuncName = _is.Read(sFuncName, 2, false);
            this.vData = (List<byte>)_is.Read(vData, 3, false);
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iReqId, 0);
            _os.Write(iReqMode, 1);
            _os.Write(sFuncName, 2);
            _os.Write(vData, 3);
        }
    }
}
