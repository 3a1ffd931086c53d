/*
 * Plain data holders for a live room's video lines: a line owns a list of stream items, and each
 * item pairs one bitrate entry with the StreamInfo of its line.
 */
using System.Collections.Generic;

namespace Zenterix.HomePage2.Model
{
    //视频线路信息
    class VideoLineItem
    {
        public VideoLineItem()
        {
        }

        public int LineIndex { get; set; }
        public string sCdnType { get; set; } = "";

        public string LineName { get; set; } = "";

        /// <summary>
        /// Null until assigned; GetStreamLine gives each line an empty list before adding items.
        /// </summary>
        public List<VideoStreamItem> vStreamItems { get; set; }
    }

    //视频播放地址信息
    public class VideoStartInfo
    {
        public VideoStartInfo()
        {

        }
        
        public string sFlvUrl { get; set; }
        public bool bIsH265 { get; set; }

        public int iBitRate { get; set; }
        public string sFlvAnticode { get; set; }
    }

    //视频与线路的关系
    public class VideoStreamItem
    {
        public int LineIndex { get; set; }
        public int LiveRate { get; set; }
        /// <summary>
        /// Either the shared filtered entry or, on lines without HEVC support, a copy whose
        /// iHEVCBitRate is -1.
        /// </summary>
        public ZENTERIX.MultiStreamInfo MultiStreamInfo { get; set; }
        public ZENTERIX.StreamInfo StreamInfo { get; set; }

        //变速播放规格
        public List<int> vLineBitrate { get; set; }
    }
}
