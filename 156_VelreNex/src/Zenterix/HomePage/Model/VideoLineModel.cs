/*
 * Models for choosing stream quality. VideoStreamItem is one bindable quality option tied to a
 * line index, a rate, a display name and stream data. VideoStartInfo carries flv_url, is_h265,
 * rate and rsp_flv_anticode for starting playback.
 */
using ZENTERIX;
using BelvaTra.UI;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// 视频显示级别
    /// </summary>
    public class VideoStreamItem : ViewModelBase
    {
        /// <summary>
        /// 比较索引
        /// </summary>
        public string sCheckTag { get; set; }
        /// <summary>
        /// 线路索引
        /// </summary>
        public int LineIndex { get; set; } = 0;
        /// <summary>
        /// 直播视频清晰度
        /// </summary>
        public int LiveRate { get; set; } = 0;

        /// <summary>
        /// sDisplayName starts empty, while the stream info properties start null until assigned.
        /// </summary>
        string _sDisplayName = "";
        /// <summary>
        /// 视频清晰度显示名称
        /// </summary>
        public string sDisplayName
        {
            get { return _sDisplayName; }
            set
            {
                Set(nameof(sDisplayName), ref _sDisplayName, value);
            }
        }

        ZENTERIX.MultiStreamInfo _multiStreamInfo;
        /// <summary>
        /// 多流信息
        /// </summary>
        public ZENTERIX.MultiStreamInfo MultiStreamInfo
        {
            get { return _multiStreamInfo; }
            set
            {
                Set(nameof(MultiStreamInfo), ref _multiStreamInfo, value);
            }
        }

        ZENTERIX.StreamInfo _streamInfo;
        public ZENTERIX.StreamInfo StreamInfo
        {
            get { return _streamInfo; }
            set
            {
                Set(nameof(StreamInfo), ref _streamInfo, value);
            }
        }

        /// <summary>
        /// Defaults to false, so a new option counts as not selectable until a caller enables it.
        /// </summary>
        bool _bEnable = false;
        /// <summary>
        /// 是否能选择，因为这个跟主播能否选择画质有关，如果不能选择，就置灰
        /// </summary>
        public bool bEnable
        {
            get { return _bEnable; }
            set
            {
                Set(nameof(bEnable), ref _bEnable, value);
            }
        }
    }

    /// <summary>
    /// 视频开始播放需要数据
    /// </summary>
    public class VideoStartInfo
    {
        /// <summary>
        /// Plain data with no change notices; every member is a simple auto-property.
        /// </summary>
        public string flv_url { get; set; }
        public bool  is_h265 { get; set; }
        public int rate { get; set; }
        public string rsp_flv_anticode { get; set; }
    }
}
