/*
 * Carries a view-limit notice as JCE tags 0 to 4: a limit type, two text strings, an address and
 * an extension map.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    ///  视频信息限制类、存储限制后需要跳过来的官网地址
    /// </summary>
    public sealed class VideoViewLimitInfo : JceStruct
    {
        /// <summary>
        /// 限制文案
        /// </summary>
        public string sLimitMessage { get; set; } = "";

        /// <summary>
        /// 限制后弹框提示文案
        /// </summary>
        public string sLimitTitle { get; set; } = "";

        /// <summary>
        /// 官网地址
        /// </summary>
        public string sPayUrl { get; set; } = "";

        /// <summary>
        /// 限制类型
        /// </summary>
        public int iLimitType { get; set; }

        /// <summary>
        /// extend扩展健值
        /// </summary>
        public Dictionary<string, string> mpExtend { get; set; }

        /// <summary>
        /// Tags put iLimitType first rather than following property order, so tag 0 is the type and
        /// tag 1 the message. ReadFrom uses the same mapping.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLimitType, 0);
            _os.Write(sLimitMessage, 1, true);
            _os.Write(sLimitTitle, 2, true);
            _os.Write(sPayUrl, 3, true);
            _os.Write(mpExtend, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iLimitType = _is.Read(iLimitType, 0, false);
            sLimitMessage = _is.Read(sLimitMessage, 1, false);
            sLimitTitle = _is.Read(sLimitTitle, 2, false);
            sPayUrl = _is.Read(sPayUrl, 3, false);
            // The map comes back as an untyped object and is cast. Without tag 4 it keeps its
            // prior value, which is null on a new instance, while the strings fall back to "".
            mpExtend = (Dictionary<string, string>)_is.Read(mpExtend, 4, false);
        }
    }
}
