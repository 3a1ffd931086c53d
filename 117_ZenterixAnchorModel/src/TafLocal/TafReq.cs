/*
 * Jce request envelope with a request id, a request mode, a function name and payload bytes at
 * tags 0 to 3. The same tag order is used for reading and writing. TafRsp uses the same layout.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    class TafReq : JceStruct
    {
        public int iReqId { get; set; }	//请求ID，可以不使用，每个接口由产生方自由定义
        public int iReqMode { get; set; }	//请求类型：目前只用oneway,必须
        public string sFuncName { get; set; }//请求的接口和函数名，必须
        public List<byte> vData { get; set; }//具体参数

        public override void ReadFrom(JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
            iReqMode = _is.Read(iReqMode, 1, false);
            sFuncName = _is.Read(sFuncName, 2, false);
            // A missing tag 3 leaves vData unchanged, null on a new instance.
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
