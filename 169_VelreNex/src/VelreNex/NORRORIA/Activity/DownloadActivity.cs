/*
 * Defines the request and response for a download task that carries a list of URLs, both
 * serialized with Jce tags numbered from 0. Each ReadFrom must use the same tag for a property as
 * its WriteTo, or values land in the wrong field. The response has its own task GUID and URL list,
 * plus iSucceed, sMessage and sZipPath.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.Activity
{
    public class DownloadActivityReq : JceStruct
    {
        public string sTaskGuid { get; set; }
        public List<string> vDownloadUrl { get; set; }
        public string sSavePath { get; set; }
        public string sFileMd5 { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read marks its tag optional with false and passes the present value in as the
            // fallback, which is why sFileMd5 starts as an empty string rather than null.
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            vDownloadUrl = (List<string>)_is.Read(vDownloadUrl, 1, false);
            sSavePath = _is.Read(sSavePath, 2, false);
            sFileMd5 = _is.Read(sFileMd5, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, false);
            _os.Write(vDownloadUrl, 1);
            _os.Write(sSavePath, 2, true);
            _os.Write(sFileMd5, 3, false);
        }
    }

    public class DownloadActivityRsp : JceStruct
    {
        public int iSucceed { get; set; }
        public string sTaskGuid { get; set; }
        public string sMessage { get; set; }
        public List<string> vDownloadUrl { get; set; }
        public string sZipPath { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iSucceed = _is.Read(iSucceed, 0, false);
            sTaskGuid = _is.Read(sTaskGuid, 1, false);
            sMessage = _is.Read(sMessage, 2, false);
            vDownloadUrl = (List<string>)_is.Read(vDownloadUrl, 3, false);
            sZipPath = _is.Read(sZipPath, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSucceed, 0);
            _os.Write(sTaskGuid, 1, false);
            _os.Write(sMessage, 2, false);
            _os.Write(vDownloadUrl, 3);
            _os.Write(sZipPath, 4, false);
        }
    }
}
