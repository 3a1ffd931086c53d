/*
 * One JCE struct holding four strings under tags 0–3. Every field starts as an empty string, and
 * the reader keeps that value for any tag the input lacks. A fresh or partly decoded instance
 * therefore reaches WriteTo with no null field unless a caller assigns one.
 */
using Wup.Jce;

namespace PriviZa.DownLoad
{
    public class AdvertiseDownloadRes : JceStruct
    {
        /// <summary>
        /// 资源ID
        /// </summary>
        public string sResId { get; set; } = "";

        /// <summary>
        /// 下载地址
        /// </summary>
        public string sUrl { get; set; } = "";

        /// <summary>
        /// 本地保存地址
        /// </summary>
        public string sResPath { get; set; } = "";

        /// <summary>
        /// 下载文件类型
        /// </summary>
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
            ous.Write(sResId, 0, true);
            ous.Write(sUrl, 1, true);
            ous.Write(sResPath, 2, true);
            ous.Write(sFileType, 3, true);
        }
    }
}
