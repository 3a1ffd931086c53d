/*
 * Carries version update data: a gray version number and its download address, the list of user
 * ids that get the gray version, and a map of release version data. ReadFrom and WriteTo move the
 * four fields under tags 0 to 3 in the same order.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Windows;


namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 主播助手版本更新
    /// </summary>
    public class LocalPresenterVersionInfo : JceStruct
    {

        /// <summary>
        /// 灰度版本号
        /// </summary>
        public string GrayVersion { get; set; }

        /// <summary>
        /// 灰度下载地址
        /// </summary>
        public string GrayVersionUrl { get; set; }

        /// <summary>
        /// 灰度UID列表
        /// </summary>
        public List<long> vGrayUidList { get; set; }

        /// <summary>
        /// 正式版版本号与全量url,key="version", key="full"
        /// </summary>
        public Dictionary<string, string> vVersionList { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.GrayVersion = (string)_is.Read(this.GrayVersion, 0, false);
            this.GrayVersionUrl = (string)_is.Read(this.GrayVersionUrl, 1, false);
            this.vGrayUidList = (List<long>)_is.Read(this.vGrayUidList, 2, false);
            this.vVersionList = (Dictionary<string, string>)_is.Read(this.vVersionList, 3, false);
        }

        /// <summary>
        /// None of the four properties has an initializer, so each is null until it is set or read.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.GrayVersion, 0);
            _os.Write(this.GrayVersionUrl, 1);
            _os.Write(this.vGrayUidList, 2);
            _os.Write(this.vVersionList, 3);
        }

    }
}
