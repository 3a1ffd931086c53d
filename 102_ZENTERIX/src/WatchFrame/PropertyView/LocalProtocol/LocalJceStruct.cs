/*
 * Jce-serializable records for zip package downloads. ZipDownloadItem carries a URL, a save path,
 * an extract path and an MD5 string, and ZipPackageDownloadInfo wraps a list of those items. Each
 * field is bound to a fixed Jce tag, and ReadFrom and WriteTo use the same tags, so a written
 * struct reads back into the same fields.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace Zenterix.WatchFrame.PropertyView.LocalProtocol
{
    public class ZipDownloadItem : JceStruct
    {
        public string sUrl { get; set; } = "";
        public string sSavePath { get; set; } = "";
        public string sExtractPath { get; set; } = "";
        public string sFileMd5 { get; set; } = "";

        /// <summary>
        /// Tags 0 to 3 must stay in step with WriteTo, because changing one side alone makes
        /// written data read back into the wrong fields.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sUrl = _is.Read(sUrl, 0, false);
            sSavePath = _is.Read(sSavePath, 1, false);
            sExtractPath = _is.Read(sExtractPath, 2, false);
            sFileMd5 = _is.Read(sFileMd5, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, false);
            _os.Write(sSavePath, 1, false);
            _os.Write(sExtractPath, 2, false);
            _os.Write(sFileMd5, 3, false);
        }
    }
    public class ZipPackageDownloadInfo : JceStruct
    {
        public List<ZipDownloadItem> vDownloadList { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.vDownloadList = _is.Read(this.vDownloadList, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The list is written under tag 0, the same tag ReadFrom uses.
            _os.Write((object)this.vDownloadList, 0);
        }
    }
}
