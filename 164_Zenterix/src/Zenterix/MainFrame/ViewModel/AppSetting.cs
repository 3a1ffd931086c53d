namespace Zenterix.MainFrame.ViewModel;

public class AppSetting
{
    /// <summary>
    /// Defaults to true when not otherwise set.
    /// </summary>
    public bool AcceptAccOrderWindow { get; set; } = true;

    /// <summary>
    ///     #最小化
    ///     0:最小化到任务栏
    ///     1:最小化到托盘
    /// </summary>
    public int MinShowMode { get; set; }

    /// <summary>
    ///     #关闭
    ///     0:显示确认关闭对话框
    ///     1:不显示确认关闭对话框，关闭到后台
    ///     2:不显示确认关闭对话框, 关闭程序
    /// </summary>
    public int CloseShowMode { get; set; }

    /// <summary>
    ///     兼容模式
    /// </summary>
    public bool CompatibilityMode { get; set; }

    /// <summary>
    ///     兼容模式标识，标记兼容模式选择时的状态，保证只有在开启兼容模式时立即重启生效
    /// </summary>
    public bool CompatibilityModeFlag { get; set; }

    /// <summary>
    ///     #皮肤设置0：默认皮肤 1：圣诞皮肤
    /// </summary>
    public int SkinType { get; set; }

    /// <summary>
    ///     #默认启动方式0:开机启动，登陆第一页 1:系统托盘 2:正常启动，登陆第一页 3:已经登陆启动主页面
    /// </summary>
    private int StartMode { get; set; }

    /// <summary>
    ///     故障定位：端游视频渲染方式0：自动 1：启动GDI 2：启用Direct3D
    /// </summary>
    public int AppletVideoFilterMode { get; set; }

    /// <summary>
    ///     窗口布局方式  0 包含模式 1独立模式
    /// </summary>
    public int SplitterMode { get; set; }


    /// <summary>
    /// Defaults to 1 when no stored value overrides it; the shown code gives no meaning for each
    /// decoder number.
    /// </summary>
    public int DecoderType { get; set; } = 1;


    /// <summary>
    ///     是否开启预播放加载主播视频(只有首页开启才生效)
    ///     目前是默认开启(即播放首页视频)
    /// </summary>
    public bool HomePagePlayVideoOnStartUp { get; set; } = true;

    /// <summary>
    /// Defaults to "ws"; other accepted values are not listed here.
    /// </summary>
    public string sAnchorSignalType { get; set; } = "ws";

    /// <summary>
    /// The b-prefixed flags default to true, so every content section is shown unless the user
    /// hides it.
    /// </summary>
    public bool bMatchesShow { get; set; } = true;

    public bool bLivesShow { get; set; } = true;

    public bool bClassesShow { get; set; } = true;

    public bool bVideoesShow { get; set; } = true;

    public bool bWebGameShow { get; set; } = true;

    public bool bYowaShow { get; set; } = true;

    /// <summary>
    /// Notification switches default to true, so a new setting receives game, subscribed-live and
    /// hot-live notifications until turned off.
    /// </summary>
    public bool RecvGameNotify { get; set; } = true;

    public bool RecvSubLiveNotify { get; set; } = true;

    public bool RecvHotLiveNotify { get; set; } = true;
}
