/*
 * Internal Jce request struct: iReqId, iReqMode, sFuncName and vData at tags 0 to 3, written and
 * read in the same order without catching errors.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    internal class TafReq : JceStruct
    {
        public int iReqId { get; set; }
        public int iReqMode { get; set; }
        public string sFuncName { get; set; }
        public List<byte> vData { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            this.iReqId = _is.Read(this.iReqId, 0, false);
            this.iReqMode = _is.Read(this.iReqMode, 1, false);
            this.sFuncName = _is.Read(this.sFuncName, 2, false);
            // vData is read back by casting to List<byte>, and if tag 3 is absent it keeps its
            // prior value.
            this.vData = (List<byte>)_is.Read(this.vData, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iReqId, 0);
            _os.Write(this.iReqMode, 1);
            _os.Write(this.sFuncName, 2, false);
            _os.Write(this.vData, 3);
        }
    }
}
