/*
 * Models for the video list and player choices. ClassModel is a category with an id and a name.
 * LineItem is one selectable line, with its stream list and its viewing limit. VideoViewLimitInfo
 * holds that limit. The properties that routinely change go through the base class's Set helper,
 * which is given the property name as a string. The remaining members are plain auto-properties or
 * fields.
 */
using BelvaTra.UI;
using QuaneRex;
using System.Collections.Generic;

namespace Zenterix.VideoPage.Model
{
    /// <summary>
    /// 点播列表视频分类model
    /// </summary>
    public class ClassModel : ViewModelBase
    {
        /// <summary>
        /// 分类id
        /// </summary>
        public int iClassId
        {
            get { return _iClassId; }
            set
            {
                // The name string passed to Set has to match the property name exactly, because it
                // is a literal and renaming the property will not update it.
                Set("iClassId", ref _iClassId, value);
            }
        }
        /// <summary>
        /// 分类名
        /// </summary>
        public string sClassName
        {
            get { return _sClassName; }
            set
            {
                Set("sClassName", ref _sClassName, value);
            }
        }

        /// <summary>
        /// A new category starts with id -1 and an empty name until it is assigned.
        /// </summary>
        private int _iClassId = -1;

        private string _sClassName = "";
    }

    public class LineItem : ViewModelBase
    {
        /// <summary>
        /// 线路索引
        /// </summary>
        public int LineIndex { get; set; }

        /// <summary>
        /// 线路名称
        /// </summary>
        private string _lineName;
        public string LineName
        {
            get { return _lineName; }
            // LineName and bItemChecked go through Set. LineIndex, lVid and the other
            // auto-properties skip that helper.
            set { this.Set("LineName", ref _lineName, value); }
        }

        public long lVid { get ; set; }

        private bool _bItemChecked;
        public bool bItemChecked
        {
            get { return _bItemChecked; }
            set
            {
                this.Set("bItemChecked", ref _bItemChecked, value);
            }
        }

        public int iBitrate { get; set; }
        public int iDefinition { get; set; }
        public string Url { get; set; } = "";
        public string sPaymentPackageId { get; set; } = "";
        public List<VodStreamInfo> vVodStreams{ get; set; } = new List<VodStreamInfo>();
        /// <summary>
        /// This is a public field rather than a property, and it is initialised so it is not null
        /// until someone replaces it.
        /// </summary>
        public VideoViewLimitInfo tLimitInfo = new VideoViewLimitInfo();
    }
    public class VideoViewLimitInfo
    {
        public int iLimitType { get; set; }

        public string sLimitMessage { get; set; } = "";

        public string sLimitTitle { get; set; } = "";

        public string sPayUrl { get; set; } = "";

        /// <summary>
        /// Unlike the string members, this has no initializer, so it stays null until it is
        /// assigned.
        /// </summary>
        public Dictionary<string, string> mpExtend { get; set; }
    }
}
