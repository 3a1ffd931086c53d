/*
 * Sends an operation type as an int together with a package name, an app info string and a URL
 * under tags 0 to 3. The strings start empty and keep that value when a read lacks their tag.
 */
using Wup.Jce;
using System;

namespace ShareGameCenterMsg.H5Msg
{ 
	public class GSStateReq : JceStruct
    {
		public GSOperateType OpType { get; set; }
		public String sPackageName { get; set; } = "";
		public String sAppInfo { get; set; } = "";
		public String sUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            OpType = (GSOperateType)_is.Read((int)OpType, 0, false);
            sPackageName = _is.Read(sPackageName, 1, false);	
            sAppInfo = _is.Read(sAppInfo, 2, false);
            sUrl = _is.Read(sUrl, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)OpType, 0);
            _os.Write(sPackageName, 1, true);
            _os.Write(sAppInfo, 2, true);
            _os.Write(sUrl, 3, true);
        }
	}
}
