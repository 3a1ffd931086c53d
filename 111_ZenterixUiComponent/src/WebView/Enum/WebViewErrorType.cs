using System;

namespace Zenterix.UiComponent.WebView.Enum
{
    /// <summary>
    /// 错误类型
    /// </summary>
    public enum WebViewErrorType
    {
        /// <summary>
        /// 未知错误
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 子进程启动失败
        /// </summary>
        LaunchProcessFailure,
        /// <summary>
        /// 创建WebView失败
        /// </summary>
        CreateWindowFailure,
        /// <summary>
        /// 进程崩溃
        /// </summary>
        ProcessCrashed,
        /// <summary>
        /// WebUi界面故障
        /// </summary>
        GuiFailure,
    }
}
