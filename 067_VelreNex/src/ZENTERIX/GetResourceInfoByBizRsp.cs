/*
 * Response struct that returns a list of UniformResourceInfo at tag 0, an int-to-string map at tag
 * 1, a return code at tag 2 and a message at tag 3. ReadFrom and WriteTo share this tag map, and
 * Display prints the same four fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetResourceInfoByBizRsp : JceStruct
    {
        public List<UniformResourceInfo> vResource { get; set; }
        public Dictionary<int, string> mBizVersion { get; set; }
        /// <summary>
        /// The backing fields give iRetCode a zero default and sMsg an empty string, while the list
        /// and map properties start null.
        /// </summary>
        private int _iRetCode = 0;
        private string _sMsg = "";

        public int iRetCode {
            get { return _iRetCode; }
            set { _iRetCode = value; }
        }
        public string sMsg 
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }
        public GetResourceInfoByBizRsp()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The list goes through the object overload and the map through the IDictionary one;
            // sMsg uses the three-argument string write.
            _os.Write((object)vResource, 0);
            _os.Write((IDictionary)mBizVersion, 1);
            _os.Write(iRetCode, 2);
            _os.Write(sMsg, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All four reads are optional; the list and map come back through the generic Read and
            // are cast to their concrete types.
            this.vResource = (List<UniformResourceInfo>)_is.Read<List<UniformResourceInfo>>(vResource, 0, false);
            this.mBizVersion = (Dictionary<int, string>)_is.Read<Dictionary<int, string>>(mBizVersion, 1, false);
            this.iRetCode = _is.Read(iRetCode, 2, false);
            this.sMsg = _is.Read(sMsg, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UniformResourceInfo>(this.vResource, "vResource");
            _jd.Display<int, String>(this.mBizVersion, "mBizVersion");
            _jd.Display(this.iRetCode, "iRetCode");
            _jd.Display(this.sMsg, "sMsg");
        }
    }
}
