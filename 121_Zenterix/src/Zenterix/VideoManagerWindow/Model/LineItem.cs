/*
 * View model for a single transcoding quality line that can be selected. LineName and bItemChecked
 * route their writes through the base class's Set helper, passing their own names as strings. The
 * remaining properties are plain auto-properties.
 */
using BelvaTra.UI;
using QuaneRex;
using System.Collections.Generic;

namespace Zenterix.VideoManagerWindow.Model
{
    /// <summary>
    /// 转码清晰度项view model
    /// </summary>
    public class LineItem : ViewModelBase
    {
        /// <summary>
        /// 线路索引
        /// </summary>
        public int LineIndex { get; set; }

        /// <summary>
        /// 清晰度名称
        /// </summary>
        public string LineName
        {
            get { return _lineName; }
            set
            {
                // The string must match the property name, or a rename will leave it pointing at
                // the old name.
                Set("LineName", ref _lineName, value);
            }
        }
        private string _lineName;

        public bool bItemChecked
        {
            get { return _bItemChecked; }
            set
            {
                Set("bItemChecked", ref _bItemChecked, value);
            }
        }
        /// <summary>
        /// A line starts unselected until bItemChecked is set.
        /// </summary>
        private bool _bItemChecked = false;

        /// <summary>
        /// 清晰度码率，Kbps
        /// </summary>
        public int iBitrate { get; set; }

        /// <summary>
        /// 路由HTTP地址 播放url
        /// </summary>
        public string Url { get; set; } = "";

        /// <summary>
        /// 路由视频流列表
        /// </summary>
        public List<VodStreamInfo> vVodStreams { get; set; } = new List<VodStreamInfo>();
    }
}
