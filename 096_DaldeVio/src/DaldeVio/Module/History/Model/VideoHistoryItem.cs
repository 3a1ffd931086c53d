using BelvaTra.UI;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.History.Model;

/// <summary>
/// 视频访客记录CardView
/// </summary>
public class VideoHistoryGroup : ViewModelBase
{
    /// <summary>
    /// Date label for this group; notifies the view when changed.
    /// </summary>
    private string _sDate = "";
    /// <summary>
    /// 日期
    /// </summary>
    public string sDate
    {
        get => _sDate;
        set => Set(value);
    }

    /// <summary>
    /// Replacing the whole collection raises a notification, and adding items is tracked by the
    /// ObservableCollection itself.
    /// </summary>
    private ObservableCollection<VideoHistoryItem> _vHistoryItems = [];
    /// <summary>
    /// 当天记录
    /// </summary>
    public ObservableCollection<VideoHistoryItem> vHistoryItems
    {
        get => _vHistoryItems;
        set => Set(value);
    }
}

/// <summary>
/// 视频访客记录Item
/// </summary>
public class VideoHistoryItem : ViewModelBase
{
    /// <summary>
    /// 访问时间
    /// </summary>
    public string sDateTime { get; set; } = "";
    /// <summary>
    /// 视频UID
    /// </summary>
    public long lUid { get; set; }
    /// <summary>
    /// 视频ID
    /// </summary>
    public long lVid { get; set; }
    /// <summary>
    /// 昵称
    /// </summary>
    public string sNickName { get; set; } = "";

    /// <summary>
    /// 视频标题
    /// </summary>
    public string sVideoTitle { get; set; } = "";
    /// <summary>
    /// 封面
    /// </summary>
    public string sVideoCover { get; set; } = "";
    /// <summary>
    /// 封面
    /// </summary>
    private BitmapImage _coverImage = null!;
    /// <summary>
    /// Only the cover image notifies; the other fields are expected to be set before binding.
    /// </summary>
    public BitmapImage CoverImage
    {
        get => _coverImage;
        set => Set(value);
    }
    /// <summary>
    /// 播放次数
    /// </summary>
    public string sVideoPlayNum { get; set; } = "";
    /// <summary>
    /// 视频时长
    /// </summary>
    public string sVideoDuration { get; set; } = "";
}
