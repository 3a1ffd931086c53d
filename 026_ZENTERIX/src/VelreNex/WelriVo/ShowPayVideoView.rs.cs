/*
 * Defines two Jce structures for paid video preview and playback. ShowPayVideoView carries a
 * title, the video id to preview, a payment package id, viewing limits and a video id to title
 * map. VodItem describes one playable video by URL, line index, title, stream list and id. Each
 * class reads and writes its fields at matching tags in declaration order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 预览视频列表，如果服务器下发视频列表的话,这个消息，建议通过lobby发送，因为房间UI可能没加载
    /// </summary>
    public sealed class ShowPayVideoView : JceStruct
    {
        public string sVideoTitle { get; set; } = "";    //   视频名称
        public long lVid { get; set; }    //   默认支持预览的视频ID,0表示预览结束
        public string sPaymentPackageId { get; set; } = ""; //   当支付成功的时候调如何获取视频,下一次调用GetPayUrl自动获取付费的URL
        /// <summary>
        /// Null until tag 3 supplies a VideoViewLimitInfo, which is decoded through that type's own
        /// ReadFrom.
        /// </summary>
        public VideoViewLimitInfo tVideoLimitInfo { get; set; }   //  对于vid 的限制条件
        public Dictionary<long, string> mpVid2Title { get; set; }   //  vid2 视频的标题
        public override void ReadFrom(JceInputStream _is)
        {
            sVideoTitle = _is.Read(sVideoTitle, 0, false);
            lVid = _is.Read(lVid, 1, false);
            sPaymentPackageId = _is.Read(sPaymentPackageId, 2, false);
            tVideoLimitInfo = (VideoViewLimitInfo)_is.Read<VideoViewLimitInfo>(tVideoLimitInfo, 3, false);
            mpVid2Title = (Dictionary<long, string>)_is.Read<Dictionary<long, string>>(mpVid2Title, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sVideoTitle, 0, false);
            _os.Write(lVid, 1);
            _os.Write(sPaymentPackageId, 2, false);
            _os.Write(tVideoLimitInfo, 3);
            _os.Write(mpVid2Title, 4);
        }
    }

    public sealed class VodItem : JceStruct
    {
        public string sUrl { get; set; } = "";  //url
        public int LineIndex { get; set; }   // 线路ID
        public string sVideoTitle { get; set; } = ""; // 视频title
        /// <summary>
        /// Unlike the map in ShowPayVideoView, this list starts empty, so it is not null before
        /// ReadFrom runs.
        /// </summary>
        public List<VodPlayerStreamInfo> vVodStreams { get; set; } = new List<VodPlayerStreamInfo>(); //支持的下载码率
        public long lVid { get; set; }    //   默认支持预览的视频ID,0表示预览结束
        public override void ReadFrom(JceInputStream _is)
        {
            sUrl = _is.Read(sUrl, 0, false);
            LineIndex = _is.Read(LineIndex, 1, false);
            sVideoTitle = _is.Read(sVideoTitle, 2, false);
            // The existing list is passed to Read as the value to keep when tag 3 is absent.
            vVodStreams = (List<VodPlayerStreamInfo>)_is.Read<List<VodPlayerStreamInfo>>(vVodStreams, 3, false);
            lVid = _is.Read(lVid, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, false);
            _os.Write(LineIndex, 1);
            _os.Write(sVideoTitle, 2, false);
            _os.Write(vVodStreams, 3);
            _os.Write(lVid, 4);
        }
    }
}
