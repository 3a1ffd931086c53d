/*
 * Internal Jce response struct whose tags 0 to 3 match TafReq, with iRetCode added at tag 4.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    internal class TafRsp : JceStruct
    {
        public int iReqId { get; set; }
        public int iReqMode { get; set; }
        public string sFuncName { get; set; }
        public List<byte> vData { get; set; }
        public int iRetCode { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            this.iReqId = _is.Read(this.iReqId, 0, false);
            this.iReqMode = _is.Read(this.iReqMode, 1, false);
            this.sFuncName = _is.Read(this.sFuncName, 2, false);
            this.vData = (List<byte>)_is.Read(this.vData, 3, false);
            // iRetCode is read last and as optional, so bytes encoded from a TafReq decode here
            // with iRetCode left at its prior value, 0 on a fresh instance.
            this.iRetCode = _is.Read(this.iRetCode, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iReqId, 0);
            _os.Write(this.iReqMode, 1);
            _os.Write(this.sFuncName, 2, false);
            _os.Write(this.vData, 3);
            _os.Write(this.iRetCode, 4);
        }
    }
}
