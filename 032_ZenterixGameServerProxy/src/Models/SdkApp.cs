namespace Zenterix.GameServerProxy.Models
{
    /// <summary>
    /// How an SDK app is brought up at launch.
    /// </summary>
    public enum SdkAppPullUpType
    {
        Normal, // 启动
        PullUpHiddenStartWindow,    // 隐藏启动窗口启动程序, 用于进程没有启动窗口的，
        None    // 什么也不做
    }
    
    /// <summary>
    /// Which component performs the install.
    /// </summary>
    public enum SdkAppInstallMode
    {
        Engine, // gameserver
        Installer   // installer
    }
    /// <summary>
    /// Launch states reported for an app.
    /// </summary>
    public enum SdkAppLaunchStatus
    {
        Unknown,    // 未知的程序
        Launching,  // 程序正在启动中, 用于配置的进程启动时间
        Success,    // 程序启动成功, 窗口已经出现
        Crash,      // 程序启动期间崩溃  
        Exit,       // 程序正常退出
        Failed,     // LaunchApp 失败，文件不存在，或者lnk 文件被破坏
    }
}
