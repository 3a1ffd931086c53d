/*
 * Declares JCE-serialized message structs: an external configuration record, and the request and
 * response of an activity download. Each struct pairs ReadFrom and WriteTo on the same tag
 * numbers, so a value written by one side can be read back field by field. All reads pass false as
 * the third argument, which marks every tag as not required.
 */
using System.Collections.Generic;
using Wup.Jce;
using VelreNex.NORRORIA;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Seven fields on tags 0 through 6, read and written in tag order.
    /// </summary>
    public class ExternalConfigInfo : JceStruct
    {
        public string sConfig { get; set; } = "";
        public string sMid { get; set; } = "";
        public string sUa { get; set; } = "";
        public string sReportUrl { get; set; } = "";
        public long lUid { get; set; }
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; }

        /// <summary>
        /// Each Read call gets the property's current value as its first argument. A field is only
        /// read correctly when its tag here matches the tag used in WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sConfig = _is.Read(sConfig, 0, false);
            this.sMid = _is.Read(sMid, 1, false);
            this.sUa = _is.Read(sUa, 2, false);
            this.sReportUrl = _is.Read(sReportUrl, 3, false);
            this.lUid = _is.Read(lUid, 4, false);
            this.sToken = _is.Read(sToken, 5, false);
            this.iTokenType = _is.Read(iTokenType, 6, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sConfig, 0, false);
            _os.Write(sMid, 1, false);
            _os.Write(sUa, 2, false);
            _os.Write(sReportUrl, 3, false);
            // Numeric fields are written with only a value and a tag. String fields carry an extra
            // false argument.
            _os.Write(lUid, 4);
            _os.Write(sToken, 5, false);
            _os.Write(iTokenType, 6);
        }
    }
}

namespace VelreNex.NORRORIA.Activity
{
    /// <summary>
    /// Request for an activity download. sTaskGuid, vDownloadUrl and sSavePath have no initializers
    /// and start null, while sFileMd5 starts empty.
    /// </summary>
    public class DownloadActivityReq : JceStruct
    {
        public string sTaskGuid { get; set; }
        public List<string> vDownloadUrl { get; set; }
        public string sSavePath { get; set; }
        public string sFileMd5 { get; set; } = "";
        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskGuid = (string)_is.Read(this.sTaskGuid, 0, false);
            this.vDownloadUrl = (List<string>)_is.Read(this.vDownloadUrl, 1, false);
            this.sSavePath = (string)_is.Read(this.sSavePath, 2, false);
            this.sFileMd5 = (string)_is.Read(this.sFileMd5, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, false);
            _os.Write(vDownloadUrl, 1);
            // sSavePath is the only string in this file written with true as the third argument.
            _os.Write(sSavePath, 2, true);
            _os.Write(sFileMd5, 3, false);
        }
    }

    /// <summary>
    /// The response uses its own tag layout: sTaskGuid is tag 1 here but tag 0 in the request, and
    /// vDownloadUrl is tag 3 instead of 1. For that reason the two structs cannot be read as each
    /// other.
    /// </summary>
    public class DownloadActivityRsp : JceStruct
    {
        public int iSucceed { get; set; }
        public string sTaskGuid { get; set; }
        public string sMessage { get; set; }
        public List<string> vDownloadUrl { get; set; }
        public string sZipPath { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSucceed = _is.Read(this.iSucceed, 0, false);
            this.sTaskGuid = (string)_is.Read(this.sTaskGuid, 1, false);
            this.sMessage = (string)_is.Read(this.sMessage, 2, false);
            this.vDownloadUrl = (List<string>)_is.Read(this.vDownloadUrl, 3, false);
            this.sZipPath = (string)_is.Read(this.sZipPath, 4, false);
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
