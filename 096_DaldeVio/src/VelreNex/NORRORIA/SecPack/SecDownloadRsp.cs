using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Result for one download. sResId pairs it with the request's sResId, and sTaskGuid with its
    /// task.
    /// </summary>
    public class SecDownloadRsp : JceStruct
    {
        public int iSucceed { get; set; }
        public string sTaskGuid { get; set; }
        public string sMessage { get; set; }
        public string sResId { get; set; } = "";
        public int iErrorCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iSucceed = _is.Read(this.iSucceed, 0, false); ;
            this.sTaskGuid = _is.Read(this.sTaskGuid, 1, false);
            this.sMessage = _is.Read(this.sMessage, 2, false);
            this.sResId = _is.Read(this.sResId, 3, false);
            this.iErrorCode = _is.Read(this.iErrorCode, 4, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSucceed, 0);
            _os.Write(this.sTaskGuid, 1, true);
            _os.Write(this.sMessage, 2, true);
            _os.Write(this.sResId, 3, true);
            _os.Write(this.iErrorCode, 4);
        }
    }
}
