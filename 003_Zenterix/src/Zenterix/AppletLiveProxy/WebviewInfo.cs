using System;

namespace Zenterix.AppletLiveProxy
{
    /// <summary>
    /// Plain data holder for one webview window; nothing here validates or uses the values. Width
    /// and height start at 800 by 600. The callback properties start as null and stay so until the
    /// host assigns them, so code that raises an event must check for null first, or the call
    /// throws NullReferenceException.
    /// </summary>
    public class WebviewInfo
    {
        /// <summary>
        /// Starts as an empty string rather than null, so reading it needs no null check. This
        /// class never fills it in.
        /// </summary>
        public string guid { get; set; } = "";

        /// <summary>
        /// 窗口指针
        /// </summary>
        public int ownPtr { get; set; }

        /// <summary>
        /// 窗口唯一ID，用于产生窗口句柄
        /// </summary>
        public int iTemple { get; set; }

        /// <summary>
        /// 访问的URL地址
        /// </summary>
        public string urls { get; set; } = "";

        /// <summary>
        /// 启动该webview传的参数，目前主要用于广告统计地址
        /// </summary>
        public string param { get; set; } = "";

        /// <summary>
        /// 窗口宽，不包含边框
        /// </summary>
        public int wndWidth { get; set; } = 800;

        /// <summary>
        /// 窗口高，不包含边框
        /// </summary>
        public int wndHeight { get; set; } = 600;

        /// <summary>
        /// 是否关闭RPC，默认为开启（false）
        /// </summary>
        public bool bRpcCtrl { get; set; }

        /// <summary>
        /// 离屏窗口，默认false
        /// </summary>
        public bool bSubWindow { get; set; }

        /// <summary>
        /// 跳转浏览器带token
        /// </summary>
        public bool bUseToken { get; set; }

        /// <summary>
        /// 创建成功(浏览器后面浏览器预创建工作，不能立马显示出来)，后面通知WEBVIEW_STATUS_PAGE_CAN_BEGIN_SHOW时才创建完成
        /// </summary>
        public Action<int> actCreateSuccend { get; set; }

        /// <summary>
        /// 要求关闭
        /// </summary>
        public Action<int> actOnClose { get; set; }

        /// <summary>
        /// 光标发生变化
        /// </summary>
        public Action<int> actOnCursorChanged { get; set; }

        /// <summary>
        /// 发生变化
        /// </summary>
        public Action<string> actOnTitleChanged { get; set; }

        /// <summary>
        /// 当前URL发生改变
        /// </summary>
        public Action<string> actOnUrlsChanged { get; set; }

        /// <summary>
        /// 文档加载完毕触发
        /// </summary>
        public Action<string> actOnDocumentReady { get; set; }

        public Action<string> actOnLoadingError { get; set; }

        /// <summary>
        /// 加载状态发生变化
        /// <para>false:加载完毕</para>
        /// <para>true:开始加载</para>
        /// </summary>
        public Action<bool> actLoadStateChanged { get; set; }

        /// <summary>
        /// 通知修改窗口的高度和宽度
        /// </summary>
        public Action<int, int> actDoSizeChange { get; set; }

        /// <summary>
        /// 通知Pcclient做关闭操作
        /// </summary>
        public Action<string> actDoClose { get; set; }

        /// <summary>
        /// 浏览器 ProCrashCount
        /// </summary>
        public Action<int> ActOnCrash { get; set; }

        /// <summary>
        /// 浏览器 LosingFocus
        /// </summary>
        public Action<int> ActOnWebsiteActive { get; set; }

        public Action<string, string> ActOnWebsiteNotice { get; set; }
    }
}
