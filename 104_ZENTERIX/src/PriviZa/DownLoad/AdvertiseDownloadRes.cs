/*
 * Describes one resource with four string fields, sResId, sUrl, sResPath and sFileType, which
 * start empty and map to Jce tags 0 to 3 in both directions.
 */
using System.Text.Json.Serialization;
using Wup.Jce;

namespace PriviZa.DownLoad
{
    public class AdvertiseDownloadRes : JceStruct
    {
        public string sResId { get; set; } = "";
        public string sUrl { get; set; } = "";
        public string sResPath { get; set; } = "";
        public string sFileType { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            sResId = ins.Read(sResId, 0, false);
            sUrl = ins.Read(sUrl, 1, false);
            sResPath = ins.Read(sResPath, 2, false);
            sFileType = ins.Read(sFileType, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // Each string is written with the extra true flag, as in the other structs.
            ous.Write(sResId, 0, true);
            ous.Write(sUrl, 1, true);
            ous.Write(sResPath, 2, true);
            ous.Write(sFileType, 3, true);
        }
    }
}
