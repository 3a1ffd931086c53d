/*
 * Jce response envelope with the same four fields and tags as TafReq, so one encoding can be read
 * as either type.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    class TafRsp : JceStruct
    {
        public int iReqId { get; set; }
        public int iReqMode { get; set; }
        public string sFuncName { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
            iReqMode = _is.Read(iReqMode, 1, false);
            sFuncName = _is.Read(sFuncName, 2, false);
            // All four reads are optional; absent tags keep the current values.
            vData = (List<byte>)_is.Read((List<byte>)vData, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iReqMode, 1);
            _os.Write(sFuncName, 2, false);
            _os.Write((List<byte>)vData, 3);
        }
    }
}
