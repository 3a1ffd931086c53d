/*
 * Bindable model of one video line: its name, CDN type and the stream quality options it offers,
 * plus plain LineIndex and sCheckTag values.
 */
using System.Collections.ObjectModel;
using ZENTERIX;
using BelvaTra.UI;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// 视频线路
    /// </summary>
    public class VideoLineItem : ViewModelBase
    {
        /// <summary>
        /// 比较索引
        /// </summary>
        public string sCheckTag { get; set; }

        /// <summary>
        /// sCdnType and LineName start as null, not empty, until assigned.
        /// </summary>
        string _sCdnType;
        public string sCdnType
        {
            get { return _sCdnType; }
            set
            {
                Set(nameof(sCdnType), ref _sCdnType, value);
            }
        }

        /// <summary>
        /// 线路的索引
        /// </summary>
        public int LineIndex { get; set; } = 0;

        string _lineName;
        /// <summary>
        /// 线路名称
        /// </summary>
        public string LineName
        {
            get { return _lineName; }
            set
            {
                Set(nameof(LineName), ref _lineName, value);
            }
        }

        /// <summary>
        /// Replacing vStreamItems as a whole goes through Set, while adding or removing items
        /// relies on the collection's own change notices.
        /// </summary>
        ObservableCollection<VideoStreamItem> _vStreamItems;
        /// <summary>
        /// 相应线路下的视频流
        /// </summary>
        public ObservableCollection<VideoStreamItem> vStreamItems
        {
            get { return _vStreamItems; }
            set
            {
                Set(nameof(vStreamItems), ref _vStreamItems, value);
            }
        }
    }
}
