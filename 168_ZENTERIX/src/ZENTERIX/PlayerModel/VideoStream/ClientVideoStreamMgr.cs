/*
 * Defines bindable menu models for choosing a line and a bitrate, plus a plain data class for
 * starting playback. Each LineItem holds the StreamItem entries shown for that line. Properties
 * that go through Set raise change notifications for the UI. The auto-properties (LineIndex,
 * sCheckTag, LiveRate) raise none, so a change to them shows up in bound views only when some
 * other notification fires.
 */
using System.Collections.ObjectModel;

namespace Zenterix.PlayerModel.VideoStream
{
    //国内线路项
    public class LineItem : GalaSoft.MvvmLight.ViewModelBase
    {
        //运营商线路类型
        public string sCdnType
        {
            get { return _sCdnType; }
            // Set writes the field and raises PropertyChanged only when the value differs. The
            // name string has to match the property name, or bindings will miss the update.
            set { Set("sCdnType", ref _sCdnType, value); }
        }

        //运营商线路索引
        public int LineIndex { get; set; }

        //运营商线路名字
        public string LineName
        {
            get { return _lineName; }
            set { Set("LineName", ref _lineName, value); }
        }

        //码率菜单列表
        public ObservableCollection<StreamItem> vStreamItems
        {
            get { return _vStreamItems; }
            // Replacing the collection raises a notification here. Adding or removing items is
            // reported by the ObservableCollection itself.
            set { Set("vStreamItems", ref _vStreamItems, value); }
        }
        private string _sCdnType;
        private string _lineName;
        private ObservableCollection<StreamItem> _vStreamItems;
    }

    //码率菜单项
    public class StreamItem : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Starting with an empty string keeps a binding from seeing null before a name is
        /// assigned.
        /// </summary>
        private string _sDisplayName = "";

        //选中标志 Rate:视频流码率 Switch:视频流转码
        public string sCheckTag { get; set; }

        //运营商线路索引
        public int LineIndex { get; set; }

        //码率,视频流转码时，自动码率为-1（自动码率在所有调用中要优先判断这个值，而不是sCheckTag）
        public int LiveRate { get; set; }

        //名字
        public string sDisplayName
        {
            get { return _sDisplayName; }
            set { Set("sDisplayName", ref _sDisplayName, value); }
        }

        //vs视频流信息
        public ZENTERIX.MultiStreamInfo MultiStreamInfo
        {
            get { return _multiStreamInfo; }
            set { Set("MultiStreamInfo", ref _multiStreamInfo, value); }
        }

        //hls视频流信息
        public ZENTERIX.StreamInfo StreamInfo
        {
            get { return _streamInfo; }
            set { Set("StreamInfo", ref _streamInfo, value); }
        }

        //当前选中状态
        public bool bItemChecked
        {
            get { return _bItemChecked; }
            // Raising a notification here lets the menu's check mark follow changes to the
            // selection.
            set { Set("bItemChecked", ref _bItemChecked, value); }
        }
        private ZENTERIX.MultiStreamInfo _multiStreamInfo;
        private ZENTERIX.StreamInfo _streamInfo;
        private bool _bItemChecked;
    }

    //播放器能接收的视频流信息
    public class VideoStartInfo
    {
        //视频源地址
        public string flv_url { get; set; }

        //压缩算法
        public bool is_h265 { get; set; }

        //码率
        public int rate { get; set; }

        //防盗链
        public string rsp_flv_anticode { get; set; }
    }
}
