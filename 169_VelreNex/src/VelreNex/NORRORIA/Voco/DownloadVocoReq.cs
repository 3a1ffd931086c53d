/*
 * Describes one download request: URL, save path, MD5, and both the new and current version
 * strings, followed by a dev flag and uid, guid, UA and network-type fields. WriteTo and ReadFrom
 * use tags 0 to 10 in declaration order. The trailing five fields repeat those of
 * HYDownloadTaskReq but sit at tags 6 to 10 instead of 5 to 9, so the two structs cannot decode
 * each other's bytes.
 */
using Wup.Jce;

namespace VelreNex.NORRORIA.Voco
{
    
    public class DownloadVocoReq : JceStruct
    {
        // Download Task Guid
        public string sTaskGuid { get; set; }
        public string sDownloadUrl { get; set; }
        public string sSavePath { get; set; }
        public string sFileMd5 { get; set; } = "";
        /// <summary>
        /// sNewVersion and sCurVersion start as "", so WriteTo sends strings for tags 4 and 5 even
        /// when a caller never sets them.
        /// </summary>
        public string sNewVersion { get; set; } = "";
        public string sCurVersion { get; set; } = "";
        public bool bIsDev { get; set; }
        public long lUid { get; set; }
        public string sGuid { get; set; } = "";
        public string sZenterixUA { get; set; } = "";
        public string sNetType { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
            sSavePath = _is.Read(sSavePath, 2, false);
            sFileMd5 = _is.Read(sFileMd5, 3, false);
            sNewVersion = _is.Read(sNewVersion, 4, false);
            sCurVersion = _is.Read(sCurVersion, 5, false);
            bIsDev = _is.Read(bIsDev, 6, false);
            lUid = _is.Read(lUid, 7, false);
            sGuid = _is.Read(sGuid, 8, false);
            sZenterixUA = _is.Read(sZenterixUA, 9, false);
            sNetType = _is.Read(sNetType, 10, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, false);
            _os.Write(sDownloadUrl, 1, false);
            _os.Write(sSavePath, 2, true);
            _os.Write(sFileMd5, 3, false);
            _os.Write(sNewVersion, 4, false);
            _os.Write(sCurVersion, 5, false);
            _os.Write(bIsDev, 6);
            _os.Write(lUid, 7);
            _os.Write(sGuid, 8, false);
            _os.Write(sZenterixUA, 9, false);
            _os.Write(sNetType, 10, false);
        }
    }
}
