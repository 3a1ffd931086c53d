/*
 * Two Jce structs describe requests for paid videos and what is shown for them. ReqPayVideoUrlList
 * carries a program id, a title, a payment package id and a map from video id to title.
 * ShowPayVideoView carries a title, one video id, the package id, a nested VideoViewLimitInfo and
 * the same kind of id-to-title map. Their tags differ: the title is tag 1 in the request and tag 0
 * in the view, and the map is tag 3 against tag 4, so neither can be decoded as the other.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 请求付费vidlist，前端依据此请求结果逐个调用QueryVideoViewLimit展示
    /// </summary>
    public class ReqPayVideoUrlList : JceStruct
    {
        /// <summary>
        /// pid 保留，用于节目付费
        /// </summary>
        public long lPid { get; set; } = 0;

        /// <summary>
        /// 会发生变化的标题，如果是多个视频的话用这个标题
        /// </summary>
        public string sVideoTitle { get; set; } = "";

        public string sPaymentPackageId { get; set; } = "";
        
        /// <summary>
        /// 会发生变化的视频id和标题
        /// </summary>
        public Dictionary<long, string> mpVid2Title { get; set; } = null;
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sVideoTitle = _is.Read(sVideoTitle, 1, false);
            sPaymentPackageId = _is.Read(sPaymentPackageId, 2, false);
            mpVid2Title = (Dictionary<long, string>)_is.Read(mpVid2Title, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sVideoTitle, 1, false);
            _os.Write(sPaymentPackageId, 2, false);
            _os.Write(mpVid2Title, 3);
        }
    }

    /// <summary>
    /// 会发生变化的信息，以小程序维度进行设计
    /// </summary>
    public sealed class ShowPayVideoView : JceStruct
    {
        /// <summary>
        /// 业务传入title，如果此title不为“”，则使用此title作为展示
        /// </summary>
        public string sVideoTitle { get; set; } = "";
        public long lVid { get; set; } = 0;
        public string sPaymentPackageId { get; set; } = "";
        /// <summary>
        /// 页面展示，由架构通过QueryVideoViewLimit底层接口获取
        /// </summary>
        public VideoViewLimitInfo tVideoLimitInfo { get; set; } = null;

        /// <summary>
        /// 所有需要付费的的id
        /// </summary>
        public Dictionary<long, string> mpVid2Title { get; set; } = null;
        public override void ReadFrom(JceInputStream _is)
        {
            sVideoTitle = _is.Read(sVideoTitle, 0, false);
            lVid = _is.Read(lVid, 1, false);
            sPaymentPackageId = _is.Read(sPaymentPackageId, 2, false);
            tVideoLimitInfo = (VideoViewLimitInfo)_is.Read(tVideoLimitInfo, 3, false);
            mpVid2Title = (Dictionary<long, string>)_is.Read(mpVid2Title, 4, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sVideoTitle, 0, false);
            _os.Write(lVid, 1);
            _os.Write(sPaymentPackageId, 2, false);
            _os.Write(tVideoLimitInfo, 3);
            _os.Write(mpVid2Title,4);
        }
    };
}
